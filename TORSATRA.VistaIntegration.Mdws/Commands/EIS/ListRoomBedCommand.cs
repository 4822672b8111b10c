/*
 * Lists RoomBed entries through the # index with an empty screen and a custom identifier. With Ien
 * set, it reads one page starting from that ien; otherwise it reads page after page while each
 * page is full.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mdws2ORM;
using TORSATRA.VistaIntegration.Data;

namespace TORSATRA.VistaIntegration.Mdws.Commands.EIS
{
    public class ListRoomBedCommand
    {
        public int? MaxCount { get; set; }
        public bool SecondTimeCall { get; set; }
        public string Ien { get; set; }

        private string GetIdentity()
        {
            // The identifier is M code that collects the positive subscripts under the entry's "W"
            // node into X and writes it with DDIOL after b and c.
            string ret = "S X=\"\", b=Y, c=100" +
                " X:$D(^DG(405.4,Y,\"W\",0)) \"S a=\"\"\"\" F  S a=$O(^DG(405.4,Y,\"\"W\"\",a)) Q:a=\"\"\"\"  I a>0 S X=X_\"\",\"\"_a\"" +
               "  D EN^DDIOL(b_U_c_U_X)";
            return ret;
        }

        public List<RoomBed> Execute(ISession session)
        {
            var result = new List<RoomBed>();
            var builder = new ListParamBuilder();
            builder.Index("#");
            builder.Screen("");
            if (MaxCount != null)
            {
                builder.Number(MaxCount.Value.ToString());
            }

            builder.Identity(GetIdentity());

            // With Ien set, only a single page is read and the paging loop below is skipped.
            if (!string.IsNullOrEmpty(Ien))
            {
                builder.From(Ien);
                result.AddRange(session.List<RoomBed>(builder.Build()).Select(s => s.Entity));
                return result;
            }

            var useLoop = true;
            int oldC = 0;
            int c = 0;
            while (useLoop)
            {
                oldC = result.Count;
                result.AddRange(session.List<RoomBed>(builder.Build()).Select(s => s.Entity));
                c = result.Count - oldC;
                // Paging continues only while a page returns exactly MaxCount beds. For example,
                // with MaxCount 20, pages of 20 and 5 mean two calls and 25 beds, and without
                // MaxCount one call is made.
                useLoop = MaxCount != null ? MaxCount.Value == c : false;
                if (useLoop)
                {
                    // The next page starts from the IEN of the last bed read.
                    builder.From(result[result.Count - 1].IEN);
                }
            }
            return result;
        }
    }
}
