/*
 * Runs the converter's main form through FormDriver.Run, reaching controls and private fields by
 * name with Get, Set and Click, and afterwards checks the message boxes it recorded in
 * driver.Messages. Settings go through ConfigHelper, which the form reads when started, so a test
 * that writes a setting first or starts the form twice checks that a value survives a restart.
 * Answers queued in ui.Answers serve as the reply to the form's next question.
 */
using System.Linq;
using System.Windows.Forms;
using MiveDor.Converter.Common;
using Telerik.WinControls.UI;
using Xunit;

namespace MiveDor.Tests
{
    public class FormTests
    {
        /// <summary>
        /// The SQL settings are saved before the form starts, so the text boxes can only hold them
        /// if start-up reads them back.
        /// </summary>
        [Fact]
        public void StartShowsTheSavedSqlSettingsTheNeeviaFoldersAndTheVersion()
        {
            TestEnvironment.Enter();
            ConfigHelper.Save("SQLinstance", "saved-instance");
            ConfigHelper.Save("SQLusername", "saved-user");

            FormDriver.Run(ui =>
            {
                Assert.Equal("saved-instance", ui.Get<RadTextBoxControl>("UxDatabase").Text);
                Assert.Equal("saved-user", ui.Get<RadTextBox>("UxUsername").Text);
                Assert.EndsWith(@"DEF_FOLDERS\IN", ui.Get<RadTextBox>("UxTextBoxNeeviaInDir").Text);
                Assert.StartsWith("Version 1.0", ui.Get<Label>("UxLabelVersion").Text);
            });
        }

        /// <summary>
        /// The test saves NeevaTimeOut as 9 first, so every refused save can be seen as the stored
        /// value staying 9.
        /// </summary>
        [Fact]
        public void SaveTimeoutsRefusesNonNumbersAndAsksBelowTheRecommendedMinimum()
        {
            var driver = FormDriver.Run(ui =>
            {
                ConfigHelper.Save("NeeviaTimeOut", "9");
                ui.Get<RadTextBox>("UxTextBoxNeeviaTimeout").Text = "soon";
                // "soon" is not a number, so the save is refused with a message and nothing is
                // stored.
                ui.Click("UxButtonSaveTimeout_Click");
                Assert.Equal(9, ConfigHelper.GetInt("NeeviaTimeOut"));

                ui.Get<RadTextBox>("UxTextBoxNeeviaTimeout").Text = "5";
                ui.Get<RadTextBox>("UxTextBoxOfficeTimeout").Text = "20";
                // Five is below the recommended minimum, so the form asks; the queued Cancel makes
                // it drop the save.
                ui.Answers.Enqueue(DialogResult.Cancel);
                ui.Click("UxButtonSaveTimeout_Click");
                Assert.Equal(9, ConfigHelper.GetInt("NeeviaTimeOut"));

                // With no Cancel queued this time, the same 5 and 20 are stored.
                ui.Click("UxButtonSaveTimeout_Click");
                Assert.Equal(5, ConfigHelper.GetInt("NeeviaTimeOut"));
                Assert.Equal(20, ConfigHelper.GetInt("OfficeTimeout"));
            });
            Assert.Contains("The Document Converter Timeout has not been set", driver.Messages[0]);
            Assert.Contains("minimum recommended value for the Document Converter Timeout", driver.Messages[1]);
            // Three boxes are shown in all, but only the first two are checked by their text.
            Assert.Equal(3, driver.Messages.Count);
        }

        [Fact]
        public void DebugModeIsSavedAndReadBackAtTheNextStart()
        {
            // No save button is clicked: changing the check state alone must write DebugMode
            // false.
            FormDriver.Run(ui => ui.Get<RadCheckBox>("UxCheckBoxDebug").CheckState = CheckState.Unchecked);
            Assert.False(ConfigHelper.GetBoolean("DebugMode"));

            FormDriver.Run(ui =>
            {
                // The second start must show the saved state and log that debug mode is off, and
                // checking the box then writes true.
                Assert.Equal(CheckState.Unchecked, ui.Get<RadCheckBox>("UxCheckBoxDebug").CheckState);
                Assert.Contains("Debug Mode is OFF", ui.Get<ListBox>("UxListBoxLog").Items.Cast<object>().Select(i => i.ToString()));
                ui.Get<RadCheckBox>("UxCheckBoxDebug").CheckState = CheckState.Checked;
            });
            Assert.True(ConfigHelper.GetBoolean("DebugMode"));
        }

        [Fact]
        public void ResetCountersAndCloseWithWaitBehaveAsTheirHandlersSay()
        {
            FormDriver.Run(ui =>
            {
                // The private counter and the text box are both set to 4, so the reset is seen
                // clearing each of them to 0.
                ui.Set("_totalErrors", 4);
                ui.Get<RadTextBox>("UxTextBoxErrorCount").Text = "4";
                ui.Click("UxButtonResetErrors_Click");
                Assert.Equal(0, ui.Get<int>("_totalErrors"));
                Assert.Equal("0", ui.Get<RadTextBox>("UxTextBoxErrorCount").Text);

                ui.Get<RadCheckBox>("UxCheckBoxWait").Checked = true;
                // With Wait checked, closing only marks _shutdown and changes the box's text to
                // the waiting message.
                ui.Click("UxButtonClose_Click");
                Assert.True(ui.Get<bool>("_shutdown"));
                Assert.StartsWith("Waiting for the current PDF conversion", ui.Get<RadCheckBox>("UxCheckBoxWait").Text);
                // The box is unchecked again before the run ends, so the form is left without the
                // wait option when FormDriver finishes.
                ui.Get<RadCheckBox>("UxCheckBoxWait").Checked = false;
            });
        }
    }
}
