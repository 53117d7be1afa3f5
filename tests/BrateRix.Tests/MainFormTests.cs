/*
 * Tests that the form loads saved user settings into its controls, writes its controls back when
 * it closes, and that the About dialog shows name and version and hides on Aceptar.
 * Settings.Default is one shared, persisted instance, so each test sets it before opening a
 * FormDriver with keepSavedSettings: true, which reads what was stored rather than starting from
 * defaults.
 */
using System;
using System.Windows.Forms;
using BrateRix.Properties;
using Xunit;

namespace BrateRix.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void Load_shows_the_icon_and_the_saved_settings()
        {
            // Set before the form is created so its load picks them up; NumericUpDown values are
            // decimals, hence 10901m below.
            Settings.Default.DestPort = 10901;
            Settings.Default.Imei = "300234010753370";
            using (var driver = new FormDriver(keepSavedSettings: true))
            {
                Assert.Equal(16, driver.Form.Icon.Width);
                Assert.Equal(10901m, driver.Get<NumericUpDown>("numPort").Value);
                Assert.Equal("300234010753370", driver.Get<TextBox>("txtImei").Text);
            }
        }

        [Fact]
        public void What_the_form_saves_on_closing_a_new_form_shows()
        {
            // A host of this run's own, so that a value left on disk by an earlier run can't pass.
            string host = "receiver" + DateTime.Now.Ticks + ".example";
            // Disposing the driver closes the form, and closing is when these control values are
            // expected to be saved.
            using (var driver = new FormDriver())
            {
                driver.Get<TextBox>("txtDestIP").Text = host;
                driver.Get<NumericUpDown>("numPort").Value = 12345;
                driver.Get<TextBox>("txtLatitude").Text = "10 30.00 N";
                driver.Get<CheckBox>("cbIncludeIE03").Checked = true;
                driver.Get<ComboBox>("cbSessionStatus").SelectedIndex = 3;
            }
            // Reload reads back what Save wrote to disk.
            Settings.Default.Reload();
            // A second form, built after Reload, can only show these values if they reached disk.
            using (var driver = new FormDriver(keepSavedSettings: true))
            {
                Assert.Equal(host, driver.Get<TextBox>("txtDestIP").Text);
                Assert.Equal(12345m, driver.Get<NumericUpDown>("numPort").Value);
                Assert.Equal("10 30.00 N", driver.Get<TextBox>("txtLatitude").Text);
                Assert.True(driver.Get<CheckBox>("cbIncludeIE03").Checked);
                Assert.Equal(3, driver.Get<ComboBox>("cbSessionStatus").SelectedIndex);
            }
        }

        [Fact]
        public void About_shows_name_and_version_and_closes_on_Aceptar()
        {
            using (var about = new About())
            {
                about.Show();
                // Both expectations hold only while the assembly's product is BrateRix and its
                // version is 1.0.0.0.
                Assert.Equal("BrateRix", FormDriver.Field<Label>(about, "lblProductName").Text);
                Assert.Equal("Versión 1.0.0.0", FormDriver.Field<Label>(about, "lblVersion").Text);
                FormDriver.Field<Button>(about, "btnAccept").PerformClick();
                // Close on a shown form hides it, so Visible must be false after the click.
                Assert.False(about.Visible);
            }
        }
    }
}
