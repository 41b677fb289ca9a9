/*
 * Saves a song with one form, closes it, then opens a second form on the same databases. The
 * second form must list that song, show a refused licence in its title within 8000, and disable
 * the find-song button.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TorlaNex;
using Xunit;

namespace TorlaNex.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensWithDatabaseListAndRefusedLicence()
        {
            var seed = Harness.NewForm();
            seed.SaveSongAndAddToMeeting(new Song { Title = "Amazing Grace", AugmentedTitle = "Amazing Grace (Amazing grace)", Author = "John Newton", Copyright = "Public domain", CCLI = "", ItemKeys = new List<string> { "Verse 1" }, Items = new Dictionary<string, List<string>> { { "Verse 1", new List<string> { "Amazing grace" } } } });
            seed.Close();

            var form = Harness.NewForm(keepDatabases: true);
            Assert.Contains("Amazing Grace (Amazing grace)", form.databaseSongsCombo.Items.Cast<string>());
            Assert.True(Harness.Pump(() => form.Text.Contains("Licence refused"), 8000), form.Text);
            Assert.False(Harness.Get<Button>(form, "findSongButton").Enabled);
            form.Close();
        }
    }
}
