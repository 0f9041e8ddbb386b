using System;
using System.IO;
using System.Net;
using System.Reflection;
using Server.API;
using Server.Events;
using Xunit;
using static Server.Global_Variables.GlobalVariables;

namespace Server.Tests
{
    /// <summary>The jobs that use the file server: file sync (J2) and software burning (J16).</summary>
    public class FileServerTests
    {
        const string LOCAL = @"C:\RenbeLio\Robotools\Project\Files\";
        /// <summary>
        /// The first seven files are checked after a sync; the last one, the RS 7.0 hex file, is
        /// checked after burning.
        /// </summary>
        static readonly string[] Files = { @"Test Images\blade_test.png", @"Test Images\wheel_test.png", @"Buttons Icon\start.png",
            @"Buttons Icon\stop.png", "readme.txt", "release_notes.xml", "STM Software Programmer.zip", @"Software Versions\RS_7_0.hex" };

        static byte[] On_server(string file) => File.ReadAllBytes(Path.Combine(BackEnd.Root, "stubs/fileserver/root/Files", file.Replace('\\', '/')));

        /// <summary>Waits until the sync that Client_up started has ended.</summary>
        static void Idle() => Assert.NotNull(BackEnd.Wait<ServerConnectionEvent>(0, e => e.Download_files == false, 30000));

        /// <summary>Runs that sync again: it lists the server's files now, and the background task downloads what it queued.</summary>
        static int Sync()
        {
            int mark = BackEnd.Mark();
            typeof(Manager).GetMethod("Check_for_new_files_to_download", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            return mark;
        }

        [Fact]
        public void File_sync_downloads_missing_and_older_files_and_then_nothing()
        {
            Idle();
            // One missing file and one file dated back to 2000 give the sync two files to fetch.
            File.Delete(LOCAL + Files[0]);
            File.SetLastWriteTime(LOCAL + Files[2], new DateTime(2000, 1, 1));
            int mark = Sync();
            // The counts 2, then 1, and then the end with 0 are each looked for from the same
            // mark, so their order is not checked.
            foreach (int count in new[] { 2, 1 })
                Assert.NotNull(BackEnd.Wait<ServerConnectionEvent>(mark, e => e.Download_files == true && e.Download_files_count == count && e.Remote_server_connection == true));
            Assert.NotNull(BackEnd.Wait<ServerConnectionEvent>(mark, e => e.Download_files == false && e.Download_files_count == 0));
            foreach (string file in Files[..7])
                Assert.Equal(On_server(file), File.ReadAllBytes(LOCAL + file));

            mark = Sync();
            Assert.NotNull(BackEnd.Wait<ServerConnectionEvent>(mark, e => e.Download_files == false));
            // A timeout of 0 still makes one pass over the events; the sync has already ended
            // here, so any download event would already be recorded.
            Assert.Null(BackEnd.Wait<ServerConnectionEvent>(mark, e => e.Download_files == true, 0));
        }

        [Fact]
        public void A_listing_that_fails_throws_and_is_not_taken_for_an_empty_folder()
        {
            FtpAPI ftp = new FtpAPI("<SERVICE_USER>", "<SERVICE_PASSWORD>");
            Assert.Equal(3, ftp.Get_files("ftp://files-main.example/Files/").Count);
            // A folder that does not exist must throw rather than come back as an empty list.
            Assert.ThrowsAny<WebException>(() => ftp.Get_files("ftp://files-main.example/Files/Missing/"));
        }

        [Fact]
        public void Burning_downloads_the_newer_version_burns_it_and_finds_the_board_again()
        {
            BackEnd.Connect("COM7", RobotType.RS_robot);
            File.Delete(LOCAL + Files[7]);
            int mark = BackEnd.Mark();
            // The newest version is expected to be 7.0, and with its local file deleted,
            // Robot_burnning has to download it.
            Manager.Check_for_software_update();
            Assert.Equal("7.0", BackEnd.Wait<SoftwareUpdatesEvent>(mark).Version_name);
            Manager.Close_com_port(true);
            Manager.Robot_burnning(RobotType.RS_robot, "19200");
            // The bytes are compared as soon as Robot_burnning returns, so the download must be
            // complete by then; the progress and result events are only awaited afterwards.
            Assert.Equal(On_server(Files[7]), File.ReadAllBytes(LOCAL + Files[7]));
            Assert.NotNull(BackEnd.Wait<UpdateProgressBarEvent>(mark, e => e.Procces_state == ProccesState.file_download && e.Status_bar_percent > 0 && e.Message == "Download Burning File"));
            Assert.NotNull(BackEnd.Wait<UpdateProgressBarEvent>(mark, e => e.Procces_state == ProccesState.burn && e.Status_bar_percent == 100 && e.Message == "Programming done"));
            BurningResponseEvent burned = BackEnd.Wait<BurningResponseEvent>(mark);
            Assert.True(burned.Success);
            Assert.Equal("", burned.Message);
            Assert.True(BackEnd.Wait<EepromStringResponseEvent>(mark).All_strings_returned);

            // With the file's path given, nothing is downloaded.
            mark = BackEnd.Mark();
            Manager.Close_com_port(true);
            Manager.Robot_burnning(RobotType.RS_robot, "19200", LOCAL + Files[7]);
            Assert.True(BackEnd.Wait<BurningResponseEvent>(mark).Success);
            // The burn has already reported its result, so a single pass over the events is enough
            // to show that no download ran.
            Assert.Null(BackEnd.Wait<UpdateProgressBarEvent>(mark, e => e.Procces_state == ProccesState.file_download, 0));
            Assert.True(BackEnd.Wait<EepromStringResponseEvent>(mark).All_strings_returned);
        }

        [Fact]
        public void A_missing_firmware_file_or_a_stopped_file_server_is_reported()
        {
            BackEnd.Connect("COM7", RobotType.RS_robot);
            int mark = BackEnd.Mark();
            Manager.Close_com_port(true);
            Manager.Robot_burnning(RobotType.RS_robot, "19200", "missing.hex");
            BurningResponseEvent failed = BackEnd.Wait<BurningResponseEvent>(mark);
            Assert.False(failed.Success);
            Assert.StartsWith("Can't read the software file missing.hex", failed.Message);

            // The newer version's file is missing on the server: the burning fails and leaves no file.
            mark = BackEnd.Mark();
            Manager.Check_for_software_update();
            Assert.Equal("7.0", BackEnd.Wait<SoftwareUpdatesEvent>(mark).Version_name);
            string on_server = Path.Combine(BackEnd.Root, "stubs/fileserver/root/Files", Files[7].Replace('\\', '/'));
            // The hex file is moved aside on the server and put back in finally, so that later
            // tests can still download it.
            File.Move(on_server, on_server + ".away");
            try
            {
                File.Delete(LOCAL + Files[7]);
                mark = BackEnd.Mark();
                Manager.Close_com_port(true);
                Manager.Robot_burnning(RobotType.RS_robot, "19200");
                Assert.False(BackEnd.Wait<BurningResponseEvent>(mark).Success);
                // A failed download must leave no partial local file behind.
                Assert.False(File.Exists(LOCAL + Files[7]));
            }
            finally
            {
                File.Move(on_server + ".away", on_server);
            }

            // A queued file that the HTTP server lacks is reported once, and the sync ends.
            Idle();
            mark = BackEnd.Mark();
            // An entry whose HTTP source does not exist is queued, and the private pause event is
            // set through reflection to wake the background task that downloads the queue.
            Manager.Remote_server_files_to_download.Add(Manager.Http_robotools_folder_path + "missing.png", LOCAL + "missing.png");
            ((System.Threading.ManualResetEvent)typeof(Manager).GetField("Robot_backgrond_thread_pause_event", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Set();
            Assert.NotNull(BackEnd.Wait<ServerConnectionEvent>(mark, e => e.Message == "HTTP files download Failed"));
            Assert.NotNull(BackEnd.Wait<ServerConnectionEvent>(mark, e => e.Download_files == false));

            Idle();
            // The file server is started again right after Sync returns. The listing runs inside
            // that call, so it fails while the server is down.
            ServerTablesTests.Stand_in("fileserver", "stop");
            try
            {
                mark = Sync();
            }
            finally
            {
                ServerTablesTests.Stand_in("fileserver");
            }
            Assert.NotNull(BackEnd.Wait<ServerConnectionEvent>(mark, e => e.Message == "FTP Connection Failed" && e.Remote_server_connection == false));
            // The back end goes on: it connects again and ends the sync.
            Assert.NotNull(BackEnd.Wait<ServerConnectionEvent>(mark, e => e.Download_files == false, 20000));
            // After the server comes back, the sync must end and the SQL connection must still be
            // up.
            Assert.True(Manager.Sql_connection);
        }
    }
}
