/*
 * Lists the Xcode source-tree bases a file path can be resolved against.
 */
namespace UnityEditor.XCodeEditor {
    public enum TreeEnum {
        ABSOLUTE,
        GROUP,
        BUILT_PRODUCTS_DIR,
        DEVELOPER_DIR,
        SDKROOT,
        SOURCE_ROOT,
    }
}
