#pragma warning disable 1591

namespace PrilaDex {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class Resources {
        
        [global::System.SerializableAttribute()]
        internal enum FontResources : short {
            
            NinaB = 18060,
        }
        
        [global::System.SerializableAttribute()]
        internal enum StringResources : short {
            
            String1 = 1228,
        }
        
        private static global::System.Resources.ResourceManager manager;
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((manager == null)) {
                    manager = new global::System.Resources.ResourceManager("PrilaDex.Resources", typeof(Resources).Assembly);
                }
                return manager;
            }
        }
        
        /// <summary>
        ///   Returns the cached Font Resources
        /// </summary>
        internal static global::Microsoft.SPOT.Font GetFont(FontResources id) {
          return ((global::Microsoft.SPOT.Font)(global::Microsoft.SPOT.ResourceUtility.GetObject(Resources.ResourceManager, id)));
        }
        
        /// <summary>
        ///   Returns the cached String Resources
        /// </summary>
        internal static string GetString(StringResources id) {
          return ((string)(global::Microsoft.SPOT.ResourceUtility.GetObject(Resources.ResourceManager, id)));
        }
    }
}
