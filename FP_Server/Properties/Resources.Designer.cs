namespace FP_Server.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("FP_Server.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static System.Drawing.Bitmap Help {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Help", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap openfolderHS {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("openfolderHS", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap PauseHS {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PauseHS", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap PlayHS {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PlayHS", resourceCulture)));
            }
        }
    }
}
