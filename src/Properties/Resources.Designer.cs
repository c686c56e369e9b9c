namespace galmeRo.mBackup.Properties {
    
    
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    resourceMan = new global::System.Resources.ResourceManager("galmeRo.mBackup.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        // A blank placeholder picture
        internal static global::System.Drawing.Bitmap mbackup512 {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("mbackup512")));
            }
        }
    }
}
