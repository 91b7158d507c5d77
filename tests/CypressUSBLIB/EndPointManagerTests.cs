using System;
using System.IO;
using Cypress_USB_LIB;
using Xunit;

namespace Tests.CypressUSBLIB
{
    [Collection("Shared hardware state")]
    public class EndPointManagerTests
    {
        private static readonly Lazy<EndPointManager> s_manager = new Lazy<EndPointManager>(Create);

        /// <summary>
        /// A failed first GetInstance leaves an uninitialised manager behind whose flash calls
        /// never finish; Lazy keeps the first failure and throws it again instead.
        /// </summary>
        private static EndPointManager Manager()
        {
            return s_manager.Value;
        }

        /// <summary>
        /// The manager reads the USB index from BaseDirectory\Basicsconfig\systemInfo.config
        /// (the XML loader takes the '\' as folder separators).
        /// </summary>
        private static EndPointManager Create()
        {
            const string config = "<configuration><usbInfo><index value=\"0\" /></usbInfo></configuration>";
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Path.Combine(baseDir, "Basicsconfig"));
            File.WriteAllText(Path.Combine(baseDir, "Basicsconfig", "systemInfo.config"), config);
            return EndPointManager.GetInstance();
        }

        [Fact]
        public void WordsWrittenToFlashReadBack()
        {
            var manager = Manager();
            uint[] words = { 0x11223344, 0xDEADBEEF, 0x00000001, 0x80000000 };
            Assert.True(manager.WriteDataToFlash(0x2000, words, (uint)words.Length));

            int[] read = new int[words.Length];
            Assert.True(manager.ReadDataFromFlash(0x2000, ref read, (uint)read.Length));
            for (int i = 0; i < words.Length; i++)
                Assert.Equal(words[i], (uint)read[i]);
        }

        [Fact]
        public void InitialImageFlagIsRecognisedOnlyForItsMarkers()
        {
            var manager = Manager();
            uint[] flagBlock = new uint[1024];
            flagBlock[1023] = 0x665599AA;
            manager.WriteDataToFlash(0, flagBlock, 1024, EndPointManager.FlashStyle.ConfigFlash);
            Assert.True(manager.InitialExist());

            flagBlock[1023] = 0x12345678;
            manager.WriteDataToFlash(0, flagBlock, 1024, EndPointManager.FlashStyle.ConfigFlash);
            Assert.False(manager.InitialExist());
        }
    }
}
