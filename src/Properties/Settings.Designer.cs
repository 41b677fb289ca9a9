namespace TorlaNex.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2.3")]
        public string PreviewScreenFontSize
        {
            get { return ((string)(this["PreviewScreenFontSize"])); }
            set { this["PreviewScreenFontSize"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3.7")]
        public string ProjectionScreenFontSize
        {
            get { return ((string)(this["ProjectionScreenFontSize"])); }
            set { this["ProjectionScreenFontSize"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1.7")]
        public string PreviewScreenBibleFontSize
        {
            get { return ((string)(this["PreviewScreenBibleFontSize"])); }
            set { this["PreviewScreenBibleFontSize"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2.7")]
        public string ProjectionScreenBibleFontSize
        {
            get { return ((string)(this["ProjectionScreenBibleFontSize"])); }
            set { this["ProjectionScreenBibleFontSize"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("12")]
        public int RetainMeetingHours
        {
            get { return ((int)(this["RetainMeetingHours"])); }
            set { this["RetainMeetingHours"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Ask each time")]
        public string OverwriteSongs
        {
            get { return ((string)(this["OverwriteSongs"])); }
            set { this["OverwriteSongs"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("black")]
        public string DefaultSlideBackground
        {
            get { return ((string)(this["DefaultSlideBackground"])); }
            set { this["DefaultSlideBackground"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowStartupTips
        {
            get { return ((bool)(this["ShowStartupTips"])); }
            set { this["ShowStartupTips"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int ScrollDelayChordsheet
        {
            get { return ((int)(this["ScrollDelayChordsheet"])); }
            set { this["ScrollDelayChordsheet"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200%")]
        public string ChordsheetFontSize
        {
            get { return ((string)(this["ChordsheetFontSize"])); }
            set { this["ChordsheetFontSize"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int InitialScrollBible
        {
            get { return ((int)(this["InitialScrollBible"])); }
            set { this["InitialScrollBible"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int InitialScrollChordsheet
        {
            get { return ((int)(this["InitialScrollChordsheet"])); }
            set { this["InitialScrollChordsheet"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PptPopout
        {
            get { return ((bool)(this["PptPopout"])); }
            set { this["PptPopout"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Username
        {
            get { return ((string)(this["Username"])); }
            set { this["Username"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Password
        {
            get { return ((string)(this["Password"])); }
            set { this["Password"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string VideoFilesPath
        {
            get { return ((string)(this["VideoFilesPath"])); }
            set { this["VideoFilesPath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SlideshowFilesPath
        {
            get { return ((string)(this["SlideshowFilesPath"])); }
            set { this["SlideshowFilesPath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PowerPointFilesPath
        {
            get { return ((string)(this["PowerPointFilesPath"])); }
            set { this["PowerPointFilesPath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BackgroundImagesPath
        {
            get { return ((string)(this["BackgroundImagesPath"])); }
            set { this["BackgroundImagesPath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://bible-api.com")]
        public string BibleServiceUrl
        {
            get { return ((string)(this["BibleServiceUrl"])); }
            set { this["BibleServiceUrl"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("kjv")]
        public string BibleVersion
        {
            get { return ((string)(this["BibleVersion"])); }
            set { this["BibleVersion"] = value; }
        }
    }
}
