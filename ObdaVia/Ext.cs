/*
 * Adds a string extension that wraps the text in a new InnerException.
 */
namespace ObdaVia
{
    public static class Ext
    {
        internal static InnerException ToInnerException(this string message)
        {
            return new InnerException(message);
        }
    }
}
