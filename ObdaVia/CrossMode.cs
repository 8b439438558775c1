/*
 * Declares three named modes, with Unknown as the zero default.
 */
namespace ObdaVia
{
    public enum CrossMode
    {
        Unknown, Domain,Process
    }
}
