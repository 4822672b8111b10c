using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using MinoTia.HL7.ITS;
using TORSATRA.DataContracts;
using TORSATRA.FaultContracts;
using TORSATRA.ServicesWrapper.BMService;
using TORSATRA.Utils;
using Xunit;

namespace TORSATRA.Tests.BMService
{
    [Collection("Services")]
    public class BedManagerServicesTests
    {
        [Fact]
        public void ConfigurationSectionRoundTrip()
        {
            var config = new Configuration { ConfigType = ConfigType.Domain, Domain = "test.domain", UserName = string.Empty, SectionList = new Dictionary<string, List<Element>>() };
            config.SectionList["VistASettings site-1"] = new List<Element>
            {
                new Element { Key = "VistASiteTimeZone", Value = new CD { code = "EST", displayName = "America/New_York" }, FriendlyName = string.Empty },
                new Element { Key = "VistALocalTimeAdjust", Value = new INT(30), FriendlyName = string.Empty }
            };
            TORSATRAFactory.ConfigurationOperationsClientFromWCF.SetApplicationConfiguration(config, "VistASettings", "VistASettings site-1");

            var read = TORSATRAFactory.ConfigurationOperationsClientWindows.GetApplicationConfigurationForHomePage("test.domain", new List<string> { "VistASettings", "MarqueeText" });
            var section = read["VistASettings"].SectionList["VistASettings site-1"];
            Assert.Equal("America/New_York", ((CD)section[0].Value).displayName);
            Assert.Equal(30, ((INT)section[1].Value).IntValue);
            Assert.Null(read["MarqueeText"].SectionList);
        }

        [Fact]
        public void JobLogIsAddedUpdatedAndFound()
        {
            var log = new JobLogInfo { VistaId = "site-2", RetrievedDataType = VistaDataType.EncounterForProblem, RetrievalMethod = DataRetrievalMethod.MDWS, LaunchType = JobLaunchType.Scheduler, Status = JobStatus.Running, StartDate = DateTime.UtcNow };
            log.Id = TORSATRAFactory.BedManagerOperationsClientWindows.AddLogEntry(log);
            log.Status = JobStatus.Failed;
            TORSATRAFactory.BedManagerOperationsClientWindows.UpdateLogEntry(log);

            var found = TORSATRAFactory.BedManagerQueryClient.FilterLogData(new[] { "site-2" }, null, new List<VistaDataType> { VistaDataType.WorkFlowTypes }, DateTime.UtcNow.AddHours(-1), null, new[] { JobStatus.Failed }, new PagingContext(), false);
            Assert.Equal(log.Id, found.Single().Id);
            Assert.Equal(JobLaunchType.Automatic, found.Single().LaunchType);
        }

        [Fact]
        public void UnknownUserProfileIsTheDefaultConfigFault()
        {
            Assert.Throws<FaultException<DefaultConfigException>>(() => TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetUserProfile("nobody", "test.domain"));
        }
    }
}
