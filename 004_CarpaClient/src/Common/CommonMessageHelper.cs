/*
 * Looks up a message text by key in the CarpaClient.Common.MessageText resources of this assembly,
 * and falls back to a generic failure text.
 */
using System.Reflection;
using System.Resources;
namespace CarpaClient.Common
{
    public static class CommonMessageHelper
    {
        public static string GetMessageText(string messgeKey)
        {
            Assembly asm = Assembly.GetExecutingAssembly();

            string messageText = string.Empty;
            ResourceManager resourceManager = new ResourceManager("CarpaClient.Common.MessageText", asm);
            messageText = resourceManager.GetString(messgeKey);
            if (string.IsNullOrEmpty(messageText))
            {
                // A key that is missing or maps to an empty string gives a fallback ending with
                // that key, for example "…错误代码E01".
                messageText = "操作失败，请联系管理员，错误代码" + messgeKey;
            }
            return messageText;
        }
    }
}
