namespace PelraRel.SAPhysics.AlignData.Properties
{
    /// <summary>
    /// Application settings of the alignment data: where the cal tables are stored (a MariaDB/MySQL
    /// database) and where the cal file list and the bulk-copy files live. An app.config of the
    /// program may override each value in its applicationSettings section.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The database the cal tables are stored in (created by AlignData.sql).
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Server=127.0.0.1;Port=3306;Database=aligndata;Uid=aligndata;Pwd=aligndata;SslMode=None;CharSet=utf8")]
        public string AlignDataConnectionString
        {
            get { return ((string)(this["AlignDataConnectionString"])); }
        }

        /// <summary>
        /// Folder of the installed alignment data (holds AlignData.xml, the cal file list). Empty
        /// means the AlignData folder beside the program.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string InstallAlignDataPath
        {
            get { return ((string)(this["InstallAlignDataPath"])); }
        }

        /// <summary>
        /// Folder for the files the bulk copy hands to the database server. Empty means the
        /// temporary folder.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WorkingAlignDataPath
        {
            get { return ((string)(this["WorkingAlignDataPath"])); }
        }
    }
}
