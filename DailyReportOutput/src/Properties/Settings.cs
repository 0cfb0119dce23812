/*
 * Application settings class with one shared instance, created when the type is first used and
 * returned by Default.
 */
namespace DailyReportOutput.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized returns a wrapper that locks property access, so threads can share this one
        /// instance.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new DailyReportOutput.Properties.Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
    }
}
