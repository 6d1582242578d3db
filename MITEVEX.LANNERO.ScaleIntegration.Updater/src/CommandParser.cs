/*
 * Turns a comma-separated list of key=value pairs into a dictionary and reports any failure as one
 * InvalidExpressionException.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MITEVEX.LANNERO.ScaleIntegration.Updater
{
    public static class CommandParser
    {
        public static Dictionary<string, string> RetrieveCommands(string commands)
        {
            var commandList = new List<string>();
            try
            {
                commandList = commands
                .Split(',')
                .ToList();
                Dictionary<string, string> dict = new Dictionary<string, string>();

                commandList.ForEach(x =>
                {
                    // Splitting into at most two parts keeps later '=' in the value, so "b=x=y"
                    // gives key "b" and value "x=y"; an item with no '=' maps to itself.
                    dict.Add(x.Split(new[] { '=' }, 2).First(), x.Split(new[] { '=' }, 2).Last());
                });

                return dict;

            }
            catch
            {
                // Duplicate keys and null input both end up here.
                throw new InvalidExpressionException("invalid command");
            }
        }
    }
}
