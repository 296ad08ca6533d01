using System;
using System.IO;
using Xunit;

namespace Talsaria.Helpdesk.Tests.WindowsUpdateVerifier
{
    public class ProgramTests
    {
        /// <summary>
        /// The Windows Update Agent stand-in reads stubs/WUApiLib/wuapi.ini: two of its updates are
        /// software that is neither installed nor present.
        /// </summary>
        [Fact]
        public void CheckUpdatesContaAsPendentesESemArgumentoFalha()
        {
            var saida = new StringWriter();
            TextWriter original = Console.Out;
            Console.SetOut(saida);
            try
            {
                Assert.Equal(0, Helpdesk.WindowsUpdateVerifier.Program.Main(new[] { "--check-updates" }));
            }
            finally
            {
                Console.SetOut(original);
            }
            Assert.Equal("Updates: 2", saida.ToString().Trim());

            Assert.Equal(-1000, Helpdesk.WindowsUpdateVerifier.Program.Main(new string[0]));
        }
    }
}
