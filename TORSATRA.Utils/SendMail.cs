using System.Collections.Generic;
using System.Net.Mail;

namespace TORSATRA.Utils
{
    public static class SendMail
    {
        /// <summary>
        /// Sends a plain message through the given SMTP host; attachments are file paths and may
        /// be null.
        /// </summary>
        public static void Execute(string from, string to, string subject, string body, string smtpHost, int port, IList<string> attachments)
        {
            using (var message = new MailMessage(from, to, subject, body))
            using (var client = new SmtpClient(smtpHost, port))
            {
                if (attachments != null)
                {
                    foreach (var path in attachments)
                        message.Attachments.Add(new Attachment(path));
                }
                client.Send(message);
            }
        }
    }
}
