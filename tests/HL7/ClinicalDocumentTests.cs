/*
 * Round-trips a small clinical document through XmlSerializer and DataContractSerializer, then
 * checks two HL7 type behaviours. BuildDocument fills one record target, one author, the legal
 * authenticator's time, and one section holding a narrative table and two entries.
 * AssertSameContent reads the same paths back. Its xml flag adds two checks made only after XML
 * serialization: the typeId extension, which BuildDocument never sets, and the text of a table
 * cell.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using MinoTia.HL7.CDA;
using MinoTia.HL7.ITS;
using MinoTia.HL7.RIM;
using Xunit;

namespace TORSATRA.Tests.HL7
{
    public class ClinicalDocumentTests
    {
        static ClinicalDocument BuildDocument()
        {
            var doc = new ClinicalDocument();
            doc.id = new II("2.16.840.1.113883.19", "doc-1");
            doc.code = new CE { code = "34133-9", codeSystem = "2.16.840.1.113883.6.1", displayName = "Summary" };
            doc.title = new ST("Discharge summary");
            // TS values are digit strings, running from year to seconds here; the author and
            // authenticator times hold only the date part.
            doc.effectiveTime = new TS { value = "20261213120000" };

            var target = new RecordTarget();
            // Nested members such as patient and patientPatient are used without being created, so
            // the test relies on the constructors to supply them.
            target.patient.idCollection.Add(new II("SSN", "123456789"));
            target.patient.patientPatient.nameCollection.Add(new PN { given = new List<string> { "Ann" }, family = new List<string> { "Smith" } });
            doc.recordTargetCollection.Add(target);

            var author = new Author();
            author.time = new TS { value = "20261213" };
            author.assignedAuthor.idCollection.Add(new II("NPI", "42"));
            doc.authorCollection.Add(author);
            doc.legalAuthenticator.time = new TS { value = "20261214" };

            var section = new Section();
            section.title = new ST("Vital signs");
            // Narrative table: one body holding one row of two cells.
            var row = new tr();
            row.tdCollection.Add(new td { Value = "Pulse" });
            row.tdCollection.Add(new td { Value = "72" });
            var body = new tbody();
            body.Add(row);
            var table = new table();
            table.tbodyCollection.Add(body);
            section.text.tableCollection.Add(table);

            var entry = new Entry();
            entry.observation.code = new CD { code = "8867-4", displayName = "Heart rate" };
            // The value is added as a PQ, and AssertSameContent checks that it reads back as that
            // exact type.
            entry.observation.valueCollection.Add(new PQ { value = "72", unit = "/min" });
            section.entryCollection.Add(entry);
            // A supply's effectiveTime repeats.
            var supply = new Entry();
            supply.supply.effectiveTimeCollection.Add(new SXCM_TS { value = "20261213" });
            supply.supply.effectiveTimeCollection.Add(new SXCM_TS { value = "20261220" });
            section.entryCollection.Add(supply);

            var component = new Component3();
            component.section = section;
            doc.component.structuredBody.componentCollection.Add(component);
            return doc;
        }

        static void AssertSameContent(ClinicalDocument read, bool xml)
        {
            Assert.Equal("doc-1", read.id.extension);
            if (xml)
                Assert.Equal("POCD_HD000040", read.typeIdRoot.extension);
            Assert.Equal("Discharge summary", read.title.text);
            Assert.Equal("123456789", read.recordTargetCollection[0].patient.idCollection[0].extension);
            Assert.Equal("Smith", read.recordTargetCollection[0].patient.patientPatient.nameCollection[0].family[0]);
            Assert.Equal("42", read.authorCollection[0].assignedAuthor.idCollection[0].extension);
            Assert.Equal("20261214", read.legalAuthenticator.time.value);
            var section = read.component.structuredBody.componentCollection[0].section;
            Assert.Equal("Vital signs", section.title.text);
            // tbody is indexed directly, so [0][0] is the first row of the first body.
            var row = section.text.tableCollection[0].tbodyCollection[0][0];
            Assert.Equal(2, row.tdCollection.Count);
            if (xml)
                Assert.Equal("72", row.tdCollection[1].Value);
            var observation = section.entryCollection[0].observation;
            Assert.Equal("8867-4", observation.code.code);
            var value = Assert.IsType<PQ>(observation.valueCollection[0]);
            Assert.Equal("/min", value.unit);
            // Both repeated supply times must come back, in the order they were added.
            Assert.Equal(new[] { "20261213", "20261220" }, section.entryCollection[1].supply.effectiveTimeCollection.Select(t => t.value));
        }

        [Fact]
        public void DocumentRoundTripsThroughXmlSerializer()
        {
            var serializer = new XmlSerializer(typeof(ClinicalDocument));
            var writer = new StringWriter();
            serializer.Serialize(writer, BuildDocument());

            // Confirms the HL7 v3 namespace is written into the XML.
            Assert.Contains("urn:hl7-org:v3", writer.ToString());
            var read = (ClinicalDocument)serializer.Deserialize(new StringReader(writer.ToString()));
            AssertSameContent(read, true);
        }

        [Fact]
        public void DocumentRoundTripsThroughDataContractSerializer()
        {
            var serializer = new DataContractSerializer(typeof(ClinicalDocument));
            var stream = new MemoryStream();
            serializer.WriteObject(stream, BuildDocument());
            // Rewinds after writing; otherwise ReadObject would start at the end of the stream.
            stream.Position = 0;

            var read = (ClinicalDocument)serializer.ReadObject(stream);
            AssertSameContent(read, false);
        }

        [Fact]
        public void TableRemoveByIndexRemovesThatRow()
        {
            var shared = new tr();
            var body = new tbody();
            body.Add(shared);
            body.Add(new tr());
            // The same row instance sits at index 0 and index 2.
            body.Add(shared);

            // Remove(2) must remove by position. A remove by value would take the first match at
            // index 0 instead; here the instance at index 0 stays and the count drops from 3 to 2.
            Assert.Same(shared, body.Remove(2));
            Assert.Equal(2, body.Count);
            Assert.Same(shared, body[0]);
        }

        [Fact]
        public void ParticipationsWriteTheirOwnTypeCode()
        {
            var writer = new StringWriter();
            new XmlSerializer(typeof(Consumable)).Serialize(writer, new Consumable());

            // A default Consumable serialized on its own must not write the author's type code
            // AUT.
            Assert.DoesNotContain("typeCode=\"AUT\"", writer.ToString());
        }
    }
}
