/*
 * Checks that PersistantManager counters survive Save and Load and that re-adding a key replaces
 * its values. The results are read by capturing what Print writes to the console.
 */
using System;
using System.IO;
using System.Linq;
using TalnoLin.DB.Storage;
using Xunit;

namespace TalnoLin.DB.Tests
{
    public class PersistantManagerTests
    {
        /// <summary>
        /// Redirects the console around one Print call and restores it in finally, so a failure
        /// cannot leave the console captured for later tests.
        /// </summary>
        private static string[] PrintedLines(PersistantManager manager)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                manager.Print();
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void SavedCountersComeBackOnLoadAndAKeyAddedAgainIsReplaced()
        {
            PersistantManager manager = PersistantManager.Instance();
            // Loads what earlier runs saved and drops the two keys, so only this test's values are
            // in play.
            manager.Load();
            manager.RemoveObject("adapter");
            manager.RemoveObject("tunnel");

            manager.AddObject("adapter", 10, 20);
            manager.AddObject("tunnel", 1, 2);
            // Replaces the earlier 1, 2 for "tunnel".
            manager.AddObject("tunnel", 300, 400);
            manager.Save();
            manager.RemoveObject("adapter");
            manager.RemoveObject("tunnel");
            // With no keys left in memory, Print reports that nothing is saved, even though the
            // file still holds the data.
            Assert.Equal(new[] { "There are no saved information about your object" }, PrintedLines(manager));

            manager.Load();
            string[] lines = PrintedLines(manager);
            Assert.Equal("Byte Received, Byte Transmitted", lines[0]);
            // Sorted because the order in which Print writes the keys is not checked.
            Assert.Equal(new[] { "10, 20", "300, 400" }, lines.Skip(1).OrderBy(line => line));
        }
    }
}
