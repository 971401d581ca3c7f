namespace HomeTaxMaster.Properties {
    using System;
    
    
    /// <summary>
    ///   The program's image resources. Each image is a file of Properties\Resources embedded in the
    ///   assembly (HomeTaxMaster.csproj) under the name HomeTaxMaster.Properties.Resources.NAME.png.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        internal Resources() {
        }
        
        private static global::System.Drawing.Bitmap GetBitmap(string name) {
            // GDI+ reads the image from the stream as long as the bitmap lives, so it stays open.
            return new global::System.Drawing.Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("HomeTaxMaster.Properties.Resources." + name + ".png"));
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap edinhis_log01 {
            get {
                return GetBitmap("edinhis_log01");
            }
        }
    }
}
