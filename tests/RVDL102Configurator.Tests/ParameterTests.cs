/*
 * Tests the static parameter sets chosen by display type. A file is written and read back, and a
 * missing or malformed file leaves the values alone. Save All and closing the main form are driven
 * with every dialog cancelled. Every parameter of each display type is laid out in one 512-byte
 * sector without overlap. The text and number editors are checked to keep within limits, and the
 * parameters tab is checked to tick parameters and show their editor. Each test changes shared
 * static state, so Dispose restores the values and the display type, and the tests run one at a
 * time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Bitmap2C_array;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using RVDL102Configurator.Parameters;
using RVDL102Configurator.Tabs;
using RVDL102Configurator.UserControls;
using Xunit;

// A parameter's Id comes from one counter shared by every parameter built in the process, so a
// test building a parameter while the static parameter sets are built would shift their Ids.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RVDL102Configurator.Tests
{
    /// <summary>
    /// The parameter sets are static and chosen by DeviceIdentification, so each test puts the
    /// display type and the values back.
    /// </summary>
    public class ParameterTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this holds the display type from before
        /// the test ran.
        /// </summary>
        private readonly DeviceIdentification.Identification type = DeviceIdentification.DeviceType;

        public void Dispose()
        {
            // Each display type has its own set, so every set is reset under its own type before
            // the original type is put back.
            foreach (DeviceIdentification.Identification display in Enum.GetValues(typeof(DeviceIdentification.Identification)))
            {
                DeviceIdentification.SetDeviceType((int)display);
                UserParameters.GetUserParameters().ToList().ForEach(p => p.ToDefault());
            }
            UserRFIDParameters.UserRFIDParameters_.ToList().ForEach(p => p.ToDefault());
            DeviceIdentification.SetDeviceType((int)type);
        }

        [Fact]
        public void ParameterFileRoundTripsAndAMissingOrBrokenFileLeavesTheValues()
        {
            DeviceIdentification.SetDeviceType((int)DeviceIdentification.Identification.LCD128x64);
            RVDL102Parameter[] parameters = UserParameters.GetUserParameters();
            string file = Path.GetTempFileName(), broken = Path.GetTempFileName();
            try
            {
                // The values are changed away from their defaults so the round trip has something
                // to bring back.
                parameters[1].Value = 7;
                parameters[26][3] = (byte)'x';
                DeviceParameter<byte>.Serialize(file, parameters);
                // The arrays are cloned so the snapshot keeps the saved values once ToDefault
                // resets the parameters.
                byte[][] saved = parameters.Select(p => (byte[])p.GetArray().Clone()).ToArray();
                parameters.ToList().ForEach(p => p.ToDefault());

                DeviceParameter<byte>.Deserialize(file, parameters);
                Assert.Equal(saved, parameters.Select(p => p.GetArray()));

                parameters[1].Value = 9;
                // 300 bytes of the pattern i × 37 stand for a malformed file. Neither this file
                // nor a missing path may throw or change a value.
                File.WriteAllBytes(broken, Enumerable.Range(0, 300).Select(i => (byte)(i * 37)).ToArray());
                DeviceParameter<byte>.Deserialize(broken, parameters);
                DeviceParameter<byte>.Deserialize(file + ".missing", parameters);
                Assert.Equal(9, parameters[1].Value);
                Assert.Equal((byte)'x', parameters[26][3]);

                // A stored array shorter than the parameter fills only its own slots
                RVDL102ArrayDefinedParameter shorter = new RVDL102ArrayDefinedParameter("PX", "test", 2, 0, 9, 1, 0);
                shorter[0] = 3;
                shorter[1] = 4;
                DeviceParameter<byte>.Serialize(file, new DeviceParameter<byte>[] { shorter });
                RVDL102ArrayDefinedParameter longer = new RVDL102ArrayDefinedParameter("PX", "test", 4, 0, 9, 1, 0);
                longer[2] = 7;
                longer[3] = 8;
                DeviceParameter<byte>.Deserialize(file, new DeviceParameter<byte>[] { longer });
                // Slots 0 and 1 come from the two stored values; slots 2 and 3 keep 7 and 8.
                Assert.Equal(new byte[] { 3, 4, 7, 8 }, longer.GetArray());
            }
            finally
            {
                // File.Delete doesn't throw when the file no longer exists.
                File.Delete(file);
                File.Delete(broken);
            }
        }

        [Fact]
        public void SaveAllWithCancelledDialogsAndClosingWriteNoFileWithoutAName()
        {
            // A file written to an empty name fails inside the serializer, which only logs it
            MemoryAppender errors = new MemoryAppender { Threshold = Level.Error };
            // Every error logged from here on is kept in memory, so the test can tell whether the
            // serializer failed.
            BasicConfigurator.Configure(errors);
            Form1 form = new Form1();
            form.Show();
            // The menu items are collected one level down, from each top menu's drop-down.
            List<ToolStripMenuItem> items = form.Controls.OfType<MenuStrip>().Single().Items.OfType<ToolStripMenuItem>()
                .SelectMany(menu => menu.DropDownItems.OfType<ToolStripMenuItem>()).ToList();
            Func<string, ToolStripMenuItem> item = text => items.First(i => i.Text == text);
            item("Nové parametry").PerformClick();
            item("Nová sada obrázků").PerformClick();
            item("Nové RFID parametry").PerformClick();
            // Errors logged while the new sets were made are cleared, so only saving and closing
            // count.
            errors.Clear();

            // Each save dialog is cancelled as soon as it shows
            Timer cancel = new Timer { Interval = 200 };
            cancel.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(f => f != form).ToList().ForEach(f => f.Close());
            cancel.Start();
            item("Uložit vše...").PerformClick();
            cancel.Stop();

            // Closing saves everything when saving automatically
            if (!item("&Automaticky ukládat").Checked)
                item("&Automaticky ukládat").PerformClick();
            form.Close();

            // Any failed write to an empty name would have logged an error here.
            Assert.Empty(errors.GetEvents());
        }

        [Fact]
        public void SectorZeroHoldsEveryParameterOfEachDisplayTypeWithoutOverlap()
        {
            // Every display type is checked in turn, because each one chooses a different set.
            foreach (DeviceIdentification.Identification display in Enum.GetValues(typeof(DeviceIdentification.Identification)))
            {
                DeviceIdentification.SetDeviceType((int)display);
                // A parameter is found by its name, whatever numbers the set skips
                foreach (RVDL102Parameter p in UserParameters.GetUserParameters())
                    Assert.Same(p, UserParameters.GetUserParameter((UserParameters.UserParameterId)Enum.Parse(typeof(UserParameters.UserParameterId), p.Name)));

                List<RVDL102Parameter> parameters = UserParameters.GetDeviceParameterControlers()
                    .Concat(UserRFIDParameters.GetDeviceParameterControlers()).Select(c => c.Parameter).ToList();
                // Picks Maximum, or Minimum when the default already is the maximum. For example,
                // default 5 with range 2..10 gives 10, and default 10 gives 2.
                Func<RVDL102Parameter, byte> changed = p => p.Default == p.Maximum ? p.Minimum : p.Maximum;
                byte[] sector = new byte[512];
                // A parameter's Id is its byte offset in the sector. An Id + i past 511 throws and
                // fails the test.
                string[] owner = new string[sector.Length];
                foreach (RVDL102Parameter p in parameters)
                {
                    for (int i = 0; i < p.Length; i++)
                    {
                        // Every byte of the sector may be claimed by one parameter only. The
                        // message names both parameters that claim it.
                        Assert.True(owner[p.Id + i] == null, display + ": " + p.Name + " overlaps " + owner[p.Id + i]);
                        owner[p.Id + i] = p.Name;
                        p[i] = changed(p);
                    }
                    // Each parameter writes its values at its own offset in the shared sector.
                    p.AddToArray(sector);
                }

                parameters.ForEach(p => p.ToDefault());
                // After a reset, each parameter reads back from the sector only what it wrote
                // there.
                parameters.ForEach(p => p.GetFromArray(sector));
                foreach (RVDL102Parameter p in parameters)
                    Assert.All(p.GetArray(), v => Assert.Equal(changed(p), v));
                parameters.ForEach(p => p.ToDefault());
            }
        }

        [Fact]
        public void EditorsWriteOnlyValuesWithinTheLimits()
        {
            // The LED display's P07: value k is the k-th allowed character; 'Z' is none of them
            DeviceIdentification.SetDeviceType((int)DeviceIdentification.Identification.LedMatrix);
            // Index 6 is P07 in the LED set.
            RVDL102ParameterControler controler = UserParameters.GetDeviceParameterControlers()[6];
            controler.Parameter[1] = 5;
            SingleTextEdit text = (SingleTextEdit)controler.EditControler;
            RVDL102Parameter written = null;
            // The test records which parameter the editor reports as changed.
            text.ValueChanged = p => written = p;
            text.parameterControler = controler;
            TextBox box = text.Controls.OfType<TextBox>().Single();
            // Slot 1's value 5 shows as '4'.
            Assert.Equal("·4", box.Text);
            box.Text = "AZ1";
            // 'A' becomes 11 and '1' becomes 2. 'Z' leaves slot 1 at 5, and slot 3, past the end
            // of the text, reads 0.
            Assert.Equal(new byte[] { 11, 5, 2, 0 }, controler.Parameter.GetArray().Take(4));
            Assert.Same(controler.Parameter, written);
            // The handler is detached so later edits don't overwrite the recorded parameter.
            text.ValueChanged = null;

            // P27 of the LCD 128x64 holds character codes up to 127
            DeviceIdentification.SetDeviceType((int)DeviceIdentification.Identification.LCD128x64);
            controler = UserParameters.GetDeviceParameterControlers()[26];
            text.parameterControler = controler;
            text.Controls.OfType<TextBox>().Single().Text = "Ažb";
            // 'A' and 'b' keep their codes 65 and 98. 'ž' is above 127 and becomes 0.
            Assert.Equal(new byte[] { 65, 0, 98, 0 }, controler.Parameter.GetArray().Take(4));

            // P21 (2..50) holding 60, as a file of another display type can leave it
            controler = UserParameters.GetDeviceParameterControlers()[20];
            controler.Parameter.Value = 60;
            SingleValueEdit value = (SingleValueEdit)controler.EditControler;
            value.parameterControler = controler;
            NumericUpDown number = value.Controls.OfType<NumericUpDown>().Single();
            number.Value = 55;
            // 55 is above the maximum of 50, so it isn't written and 60 stays.
            Assert.Equal(60, controler.Parameter.Value);
            number.Value = 40;
            // 40 is within 2..50, so it is written.
            Assert.Equal(40, controler.Parameter.Value);
        }

        [Fact]
        public void ParametersTabTicksChooseWhatGoesToTheDeviceAndShowsTheChosenEditor()
        {
            DeviceIdentification.SetDeviceType((int)DeviceIdentification.Identification.OLED);
            ParametersTab tab = new ParametersTab();
            tab.SetParameterControlers();
            List<RVDL102ParameterControler> controlers = UserParameters.GetDeviceParameterControlers();
            CheckedListBox list = tab.Controls.OfType<CheckedListBox>().Single();
            // The list has one item per controler, and each one starts enabled.
            Assert.Equal(controlers.Count, list.Items.Count);
            Assert.All(controlers, c => Assert.True(c.Enabled));

            list.SetItemChecked(3, false);
            Assert.False(controlers[3].Enabled);
            // Filling the list again enables every controler once more.
            tab.SetParameterControlers();
            Assert.True(controlers[3].Enabled);

            // P01 shown, changed behind it (as a load does), then Refresh shows the new value
            list.SelectedIndex = 0;
            SingleEnumEdit editor = (SingleEnumEdit)controlers[0].EditControler;
            // Selecting an item places that controler's editor in the tab and binds it to the
            // controler.
            Assert.True(tab.Contains(editor));
            Assert.Same(controlers[0], editor.parameterControler);
            controlers[0].Parameter.Value = 1;
            tab.Refresh();
            // Refresh makes the combo box show the new value 1.
            Assert.Equal(1, editor.Controls.OfType<ComboBox>().Single().SelectedIndex);
        }
    }
}
