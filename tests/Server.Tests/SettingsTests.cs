/*
 * Checks that settings written through Manager reach a user.config file, read back unchanged, and
 * drive how GlobalFunctions renders distances, and that a dealer logo set through Manager is
 * stored as a separate copy with the same bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Server.Global_Variables;
using Xunit;

namespace Server.Tests
{
    public class SettingsTests
    {
        public SettingsTests()
        {
            // Reads BackEnd.Root and discards it, so that static member is evaluated before each
            // test runs.
            _ = BackEnd.Root;
        }

        [Fact]
        public void Server_settings_set_are_got_back_and_saved()
        {
            GlobalVariables.ServerSettingsInfo settings = new GlobalVariables.ServerSettingsInfo()
            {
                update_version_baud_rate = "19200",
                Last_used_com_ports = new List<string>() { "COM7", "COM8" },
                distance_format_feet = true,
                time_format_twelve_hours = true,
                Dealer_logo_image_path = "logo.png",
            };
            Manager.Set_server_settings(settings);
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // Passes if any user.config under the local application data folder holds the logo
            // value, showing the first Set call wrote the settings to disk.
            Assert.Contains(Directory.GetFiles(folder, "user.config", SearchOption.AllDirectories),
                file => File.ReadAllText(file).Contains("<value>logo.png</value>"));

            GlobalVariables.ServerSettingsInfo got = Manager.Get_server_settings();
            Assert.Equal(new[] { "COM7", "COM8" }, got.Last_used_com_ports);
            Assert.True(got.distance_format_feet);
            Assert.Equal("logo.png", got.Dealer_logo_image_path);
            // With feet selected, 30 cm (about 0.98 ft) is expected to render as 1 ft.
            Assert.Equal("1 ft", GlobalFunctions.Convert_distance_in_centimeters_to_string(30));

            // The same object is sent again with only the format flags changed, so its other
            // values stay as first set.
            settings.distance_format_feet = false;
            settings.time_format_twelve_hours = false;
            Manager.Set_server_settings(settings);
            Assert.Equal("0.3 m", GlobalFunctions.Convert_distance_in_centimeters_to_string(30));
        }

        [Fact]
        public void Dealer_logo_is_copied_into_the_company_settings()
        {
            string logo = Path.Combine(Path.GetTempPath(), "dealer_logo_test.png");
            File.WriteAllBytes(logo, new byte[] { 1, 2, 3 });
            Manager.Set_dealer_info(GlobalVariables.DealerDetails.logo_path, logo);

            string copy = Manager.Get_dealer_info().Dealer_logo_image_path;
            Assert.NotEqual(logo, copy);
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(copy));
        }
    }
}
