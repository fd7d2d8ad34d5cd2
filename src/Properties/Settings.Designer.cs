namespace Autodesk.RenreDex.AstNecessaryViewsConfig.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SelectedNodeFullPath {
            get {
                return ((string)(this["SelectedNodeFullPath"]));
            }
            set {
                this["SelectedNodeFullPath"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("180")]
        public int SplitterDistance {
            get {
                return ((int)(this["SplitterDistance"]));
            }
            set {
                this["SplitterDistance"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("110")]
        public int ViewTypeColumnWidth {
            get {
                return ((int)(this["ViewTypeColumnWidth"]));
            }
            set {
                this["ViewTypeColumnWidth"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("35")]
        public int NOT_BeamTypeColumnWidth {
            get {
                return ((int)(this["NOT_BeamTypeColumnWidth"]));
            }
            set {
                this["NOT_BeamTypeColumnWidth"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int BeamTypeColumnWidth {
            get {
                return ((int)(this["BeamTypeColumnWidth"]));
            }
            set {
                this["BeamTypeColumnWidth"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("35")]
        public int NOT_DetObjQualifierSetColumnWidth {
            get {
                return ((int)(this["NOT_DetObjQualifierSetColumnWidth"]));
            }
            set {
                this["NOT_DetObjQualifierSetColumnWidth"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("110")]
        public int DetObjQualifierSetColumnWidth {
            get {
                return ((int)(this["DetObjQualifierSetColumnWidth"]));
            }
            set {
                this["DetObjQualifierSetColumnWidth"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("90")]
        public int RuleColumnWidth {
            get {
                return ((int)(this["RuleColumnWidth"]));
            }
            set {
                this["RuleColumnWidth"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool dlgIsMaximized {
            get {
                return ((bool)(this["dlgIsMaximized"]));
            }
            set {
                this["dlgIsMaximized"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("900, 560")]
        public global::System.Drawing.Size dlgSize {
            get {
                return ((global::System.Drawing.Size)(this["dlgSize"]));
            }
            set {
                this["dlgSize"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100, 100")]
        public global::System.Drawing.Point dlgLocation {
            get {
                return ((global::System.Drawing.Point)(this["dlgLocation"]));
            }
            set {
                this["dlgLocation"] = value;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AstNecessaryViewsConfig")]
        public string CommandName {
            get {
                return ((string)(this["CommandName"]));
            }
        }
    }
}
