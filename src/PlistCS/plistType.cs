/*
 * Selects a property-list encoding: Auto, Binary or Xml.
 */
namespace PlistCS {
    public enum plistType {
        Auto,
        Binary,
        Xml,
    }
}
