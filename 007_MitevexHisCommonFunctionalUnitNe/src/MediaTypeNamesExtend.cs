/*
 * Holds JSON and XML media type names; WebHelper sends the JSON one as Content-Type on JSON posts.
 */
namespace Mitevex.His.Common.Functional.Unit.NetworkTool {
    /// <summary>
    /// 媒体类型名称扩展
    /// </summary>
    public static class MediaTypeNamesExtend {
        public static class Application {
            public static string Json = "Application/Json";
            public static string Xml = "Application/Xml";
        }
    }
}
