/*
 * Test helper: the collection of the tests that drive the app through stubs/AndroidHost. They run
 * with no other test beside them, since after each command the host waits for the thread pool to
 * go quiet.
 */
using Xunit;

namespace PCR.Tests.Apoio
{
    [CollectionDefinition("Aparelho", DisableParallelization = true)]
    public class ColecaoAparelho
    {
    }
}
