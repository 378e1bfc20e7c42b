/*
 * Checks that each command-line option sets the static StartupParams fields the program reads.
 * Each parse is expected to reset fields its arguments do not set, such as ConfigFile, which is
 * blank again after "-cfa".
 */
using Xunit;

namespace Atsc3Xpress.Tests
{
    public class StartupParamsTests
    {
        [Fact]
        public void CommandLineOptionsSetWhatTheProgramReads()
        {
            // "-nogui" is expected to set both ExitOnStop and HideGui, while StopGeneration stays
            // false.
            Assert.True(StartupParams.ParseStartUpParams(new[] { "-f", "a.xa3", "-nogui" }));
            Assert.Equal("a.xa3", StartupParams.ConfigFile);
            Assert.True(StartupParams.ExitOnStop);
            Assert.True(StartupParams.HideGui);
            Assert.False(StartupParams.StopGeneration);

            // After a parse without "-nogui", both flags must be false again.
            Assert.True(StartupParams.ParseStartUpParams(new[] { "-cfs", "b.xa3" }));
            Assert.Equal("b.xa3", StartupParams.ConfigFile);
            Assert.False(StartupParams.ExitOnStop);
            Assert.False(StartupParams.HideGui);

            Assert.True(StartupParams.ParseStartUpParams(new[] { "-cfa", "c.xa3" }));
            Assert.Equal("c.xa3", StartupParams.ConvertToXmlFile);
            Assert.Equal("", StartupParams.ConfigFile);

            Assert.True(StartupParams.ParseStartUpParams(new[] { "-cfx", "d.xml" }));
            Assert.Equal("d.xml", StartupParams.ConvertFromXmlFile);
            Assert.Equal("", StartupParams.ConvertToXmlFile);

            Assert.True(StartupParams.ParseStartUpParams(new[] { "-stop" }));
            Assert.True(StartupParams.StopGeneration);
            Assert.Equal("", StartupParams.ConvertFromXmlFile);
        }
    }
}
