/*
 * Checks that RetrieveCommands splits comma-separated pairs at each first '=' into a key lookup
 * and rejects repeated keys.
 */
using System.Data;
using MITEVEX.LANNERO.ScaleIntegration.Updater;
using Xunit;

namespace Backend.Tests.Updater
{
    public class CommandParserTests
    {
        [Fact]
        public void SplitsKeyValuePairsOnTheFirstEqualsSign()
        {
            var commands = CommandParser.RetrieveCommands("host=127.0.0.1,port=8000,token=a=b");

            Assert.Equal("127.0.0.1", commands["host"]);
            Assert.Equal("8000", commands["port"]);
            // Everything after the first '=' stays in the value.
            Assert.Equal("a=b", commands["token"]);
        }

        [Fact]
        public void DuplicateKeyIsAnInvalidCommand()
        {
            // A second "a" throws instead of overwriting the first.
            Assert.Throws<InvalidExpressionException>(() => CommandParser.RetrieveCommands("a=1,a=2"));
        }
    }
}
