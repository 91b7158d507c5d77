/*
 * Checks FileEncryption on a mixer correction table: encrypting hides the XML and decrypting
 * restores it byte for byte. A wrong password or missing file returns false instead of throwing.
 * Phoenix3CorrectionVector is checked to sort the parsed rows. xUnit builds a new instance per
 * test, so each test gets its own temporary folder, created in the constructor and removed with
 * its files in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using HADS;
using Xunit;

namespace Tests.HADSObjects
{
    public class ExternalMixerCorrectionFileTests : IDisposable
    {
        private readonly string m_Dir;

        public ExternalMixerCorrectionFileTests()
        {
            // A GUID in "N" format gives 32 hex digits, keeping folders of concurrent test
            // instances apart.
            m_Dir = Path.Combine(Path.GetTempPath(), "extmix-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_Dir);
        }

        public void Dispose()
        {
            Directory.Delete(m_Dir, true);
        }

        private static XDocument CorrectionTable()
        {
            // Two rows: harmonic -4 at 60 GHz and harmonic 2 at 50 GHz; the IF columns only need
            // to survive the round trip.
            return new XDocument(new XElement("ExtMixTaoRfNorDualCorrection",
                new XElement("FrequencyTable",
                    new XElement("row", new XElement("Freq", "60000000000"), new XElement("Harmonics", "-4"),
                        new XElement("PNIF0322", "1.25"), new XElement("PDIF0322", "0.5"), new XElement("NDIF0322", "0.75")),
                    new XElement("row", new XElement("Freq", "50000000000"), new XElement("Harmonics", "2"),
                        new XElement("PNIF0322", "2.5"), new XElement("PDIF0322", "0.25"), new XElement("NDIF0322", "0.125")))));
        }

        [Fact]
        public void CorrectionFileIsStoredEncryptedAndReadsBackAsWritten()
        {
            string plain = Path.Combine(m_Dir, "ExtMixCorrections_Out.xml");
            string stored = Path.Combine(m_Dir, "MY1234-NormDual-20240101.enc");
            string readBack = Path.Combine(m_Dir, "readback.xml");
            CorrectionTable().Save(plain);

            Assert.True(FileEncryption.EncryptFile(plain, stored, "<ENCRYPTION_PASSWORD>"));
            // The root element name must not appear in the stored file as plain text.
            Assert.DoesNotContain("ExtMixTaoRfNorDualCorrection", File.ReadAllText(stored));

            Assert.True(FileEncryption.DecryptFile(stored, readBack, "<ENCRYPTION_PASSWORD>"));
            // Comparing bytes rather than parsed XML catches any change in whitespace or encoding.
            Assert.Equal(File.ReadAllBytes(plain), File.ReadAllBytes(readBack));

            // Parsed and ordered as the mixer code does: by absolute harmonic, then RF frequency.
            var vectors = XDocument.Load(readBack).Root.Element("FrequencyTable").Elements("row")
                .Select(row => new Phoenix3CorrectionVector(int.Parse(row.Element("Harmonics").Value), double.Parse(row.Element("Freq").Value)))
                .ToList();
            vectors.Sort();
            // Harmonic 2 comes before -4, so the order is by magnitude; a signed order would put
            // -4 first.
            Assert.Equal(new[] { 2, -4 }, vectors.Select(v => v.Harmonic).ToArray());
        }

        [Fact]
        public void StoredFileWithAnotherPasswordIsRefusedSoTheMixerIsReadInstead()
        {
            string plain = Path.Combine(m_Dir, "AuxIfCorrections_Out.xml");
            string stored = Path.Combine(m_Dir, "aux.enc");
            string readBack = Path.Combine(m_Dir, "aux.xml");
            CorrectionTable().Save(plain);
            Assert.True(FileEncryption.EncryptFile(plain, stored, "one"));

            // A wrong password gives false rather than an exception.
            Assert.False(FileEncryption.DecryptFile(stored, readBack, "two"));
            // A missing input file is refused the same way.
            Assert.False(FileEncryption.DecryptFile(Path.Combine(m_Dir, "missing.enc"), readBack, "one"));
        }
    }
}
