using ICSharpCode.SharpZipLib.Zip;

namespace Cypress_USB
{
    /// <summary>
    /// Packs a folder into a zip file and unpacks a zip file into a folder.
    /// </summary>
    public static class ZipOperator
    {
        /// <summary>Zips every file under sourceDir, sub folders included, into zipPath.</summary>
        public static void ZipFile(string sourceDir, string zipPath)
        {
            new FastZip().CreateZip(zipPath, sourceDir, true, null);
        }

        /// <summary>Extracts zipPath into targetDir, creating it when missing.</summary>
        public static void UnZipFile(string zipPath, string targetDir)
        {
            new FastZip().ExtractZip(zipPath, targetDir, null);
        }
    }
}
