/*
 * Exercises the Recycle Bin and spacer pinning helpers of the powerups panel, and the shell link
 * writer they rely on. Each test starts from the empty state that StandInDesktop's constructor
 * prepares. It drives a helper while ClosingMessageBoxes answers its dialogs, then checks the
 * resulting .lnk files as raw bytes with Holds. The last test walks one link field by field
 * through the binary shell link layout, to show where each argument of CreateLinkBasic ends up.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

using Xunit;

using TaskbarDock;
using TaskbarDockUI.Settings.Panels;

namespace TaskbarDockUI.Settings.Tests
{
    public class PowerupsTests : StandInDesktop
    {
        /// <summary>
        /// Matched against link bytes through ToByteArray, which gives the GUID's binary layout
        /// (first three groups little-endian), not its text.
        /// </summary>
        static readonly Guid RecycleBin = new Guid("645FF040-5081-101B-9F08-00AA002F954E");

        /// <summary>
        /// Full path of a file in the taskbar's pinned-apps folder; an empty name gives the folder
        /// itself, as the spacer and launcher tests use it.
        /// </summary>
        static string Pinned(string name)
        {
            return Path.Combine(Constants.Directories.PinnedLinksFolders.TaskbarPinnedApps, name);
        }

        /// <summary>
        /// Plain byte substring search that tries every start offset i at which part still fits, so
        /// 10 bytes of data and a 4-byte part try i = 0 to 6. It returns false when part is longer
        /// than data and true for an empty part.
        /// </summary>
        static bool Holds(byte[] data, byte[] part)
        {
            for (int i = 0; i + part.Length <= data.Length; i++)
                if (data.Skip(i).Take(part.Length).SequenceEqual(part))
                    return true;
            return false;
        }

        [Fact]
        public void AddRecycleBinPinsTheLauncherLinkThenPutsTheRealLinkInItsPlace()
        {
            bool added = false;
            // The lambda keeps the helper's return value, and exactly one dialog must appear and
            // be closed while it runs.
            string message = Assert.Single(ClosingMessageBoxes(() => added = SettingsPanel_PowerupsHelpers.DoAddRecycleBin()));

            Assert.True(added);
            Assert.StartsWith("A Recycle Bin icon has been added", message);
            byte[] pinned = File.ReadAllBytes(Pinned("Recycle Bin.lnk"));
            // The pinned link must carry the Recycle Bin identifier in binary form and match the
            // "_Real" link in the drag-links folder byte for byte, so what ends up pinned is that
            // link and not the launcher one.
            Assert.True(Holds(pinned, RecycleBin.ToByteArray()));
            Assert.Equal(File.ReadAllBytes(Path.Combine(Constants.Directories.TemporaryDragLinks, "Recycle Bin_Real.lnk")), pinned);
            // The launcher link stays in the drag-links folder and holds the /recyclebin argument
            // and, as a null-terminated UTF-16 string, the shell path built from the same
            // identifier.
            byte[] pinnable = File.ReadAllBytes(Path.Combine(Constants.Directories.TemporaryDragLinks, "Recycle Bin.lnk"));
            Assert.True(Holds(pinnable, Encoding.Unicode.GetBytes("/recyclebin ")));
            Assert.True(Holds(pinnable, Encoding.Unicode.GetBytes("::{645FF040-5081-101B-9F08-00AA002F954E}\0")));

            // A second call still returns true, but its message says the bin is already pinned.
            string again = Assert.Single(ClosingMessageBoxes(() => added = SettingsPanel_PowerupsHelpers.DoAddRecycleBin()));
            Assert.True(added);
            Assert.Contains("appears to be already pinned", again);
        }

        [Fact]
        public void AddSpacerPinsALinkToTheLauncherWithItsOwnIdAndShowsIt()
        {
            bool added = false;
            Assert.Single(ClosingMessageBoxes(() => added = SettingsPanel_PowerupsHelpers.DoAddSpacer()));

            Assert.True(added);
            // The helper starts the launcher to show the new spacer; the logged command carries
            // the spacer's generated id after /showspacer.
            string launch = WaitForLaunches().Trim();
            Assert.StartsWith("BinsLauncher.exe /showspacer ", launch);
            string id = launch.Substring("BinsLauncher.exe /showspacer ".Length);
            byte[] pinned = File.ReadAllBytes(Pinned("Spacer.lnk"));
            // The launcher path is searched in the system ANSI code page because the link-info
            // base path is stored that way, while arguments and the app id are UTF-16; the id
            // appears both after /donothing and as its own null-terminated string.
            Assert.True(Holds(pinned, Encoding.Default.GetBytes(Path.Combine(Program.CurrentFolder, "BinsLauncher.exe"))));
            Assert.True(Holds(pinned, Encoding.Unicode.GetBytes("/donothing " + id)));
            Assert.True(Holds(pinned, Encoding.Unicode.GetBytes(id + "\0")));
        }

        [Fact]
        public void SpacerNameGrowsPastTakenNamesAndGivesUpAfter30()
        {
            // With Spacer.lnk taken, the helper adds one trailing space per attempt, so the first
            // free name here is "Spacer .lnk".
            Directory.CreateDirectory(Pinned(""));
            File.WriteAllText(Pinned("Spacer.lnk"), "");
            bool added = false;
            ClosingMessageBoxes(() => added = SettingsPanel_PowerupsHelpers.DoAddSpacer());
            Assert.True(added);
            Assert.True(File.Exists(Pinned("Spacer .lnk")));

            // Adds "Spacer" plus 2 to 29 spaces, so together with the two names above, 30 names (0
            // to 29 spaces) are taken; the helper then gives up, returns false and leaves the
            // count at 30.
            for (int spaces = 2; spaces < 30; spaces++)
                File.WriteAllText(Pinned("Spacer" + new string(' ', spaces) + ".lnk"), "");
            Assert.False(SettingsPanel_PowerupsHelpers.DoAddSpacer());
            Assert.Equal(30, Directory.GetFiles(Pinned("")).Length);
        }

        [Fact]
        public void WithoutTheLauncherNothingIsAdded()
        {
            // The launcher is moved back in finally so later tests still find it; without it both
            // helpers must fail before writing any link or creating the pinned folder.
            string launcher = Path.Combine(Program.CurrentFolder, "BinsLauncher.exe");
            File.Move(launcher, launcher + ".away");
            try
            {
                Assert.False(SettingsPanel_PowerupsHelpers.DoAddRecycleBin());
                Assert.False(SettingsPanel_PowerupsHelpers.DoAddSpacer());
            }
            finally
            {
                File.Move(launcher + ".away", launcher);
            }
            Assert.Empty(Directory.GetFiles(Constants.Directories.TemporaryDragLinks));
            Assert.False(Directory.Exists(Pinned("")));
        }

        [Fact]
        public void AFailureIsLoggedAndReported()
        {
            // A plain file at the drag-links path blocks that folder, so spacer creation fails;
            // the helper must return false and append the failure to ErrorLog.txt in the Error
            // folder of the application data.
            Directory.CreateDirectory(Constants.Directories.BinnyAppData);
            File.WriteAllText(Constants.Directories.TemporaryDragLinks, "");

            Assert.False(SettingsPanel_PowerupsHelpers.DoAddSpacer());
            Assert.Contains("Failure creating spacer", File.ReadAllText(Path.Combine(Constants.Directories.BinnyAppData, "Error", "ErrorLog.txt")));
        }

        [Fact]
        public void LinksFollowTheShellLinkFormat()
        {
            string link = Path.Combine(Path.GetTempPath(), "format-test.lnk");
            string target = Path.Combine(Program.CurrentFolder, "BinsLauncher.exe");
            // The icon argument "path,2" is split: the header carries index 2, and the string
            // section carries only the path.
            TaskbarDock.ShellUtils.ShellLinks.CreateLinkBasic(link, target, Program.CurrentFolder, "/donothing x", target + ",2", "Spacer.Id");

            using (BinaryReader reader = new BinaryReader(File.OpenRead(link)))
            {
                // Header size, then the link class id and the flags; the skipped 32 bytes are file
                // attributes, three timestamps and file size, and the 16 after the icon index are
                // show command, hotkey and reserved bytes.
                Assert.Equal(0x4C, reader.ReadInt32());
                Assert.Equal(new Guid("00021401-0000-0000-C000-000000000046"), new Guid(reader.ReadBytes(16)));
                Assert.Equal(0xF2u, reader.ReadUInt32()); // link info, working folder, arguments, icon, Unicode
                reader.ReadBytes(4 + 24 + 4);
                Assert.Equal(2, reader.ReadInt32()); // icon index
                reader.ReadBytes(4 + 2 + 10);

                // Offsets inside the link info count from its start; after reading the base path
                // the stream jumps past the whole block by its size, so the string section comes
                // next.
                long linkInfo = reader.BaseStream.Position;
                int linkInfoSize = reader.ReadInt32();
                reader.ReadBytes(12);
                int basePathOffset = reader.ReadInt32();
                reader.BaseStream.Position = linkInfo + basePathOffset;
                Assert.Equal(Encoding.Default.GetBytes(target + "\0"), reader.ReadBytes(Encoding.Default.GetByteCount(target) + 1));
                reader.BaseStream.Position = linkInfo + linkInfoSize;

                // Each string is a UTF-16 character count followed by that many characters with no
                // terminator, in the order working folder, arguments, icon path.
                foreach (string expected in new[] { Program.CurrentFolder, "/donothing x", target })
                    Assert.Equal(expected, Encoding.Unicode.GetString(reader.ReadBytes(reader.ReadUInt16() * 2)));

                int blockSize = reader.ReadInt32();
                Assert.Equal(0xA0000009u, reader.ReadUInt32());
                Assert.Equal(blockSize - 12, reader.ReadInt32()); // one property storage, then its terminator
                // Storage header: a version, then the format id of the property set; the value
                // size after it is skipped.
                Assert.Equal(0x53505331, reader.ReadInt32());
                Assert.Equal(new Guid("9F4C2855-9F79-4B39-A8D0-E1D42DE1D5F3"), new Guid(reader.ReadBytes(16)));
                reader.ReadInt32();
                Assert.Equal(5, reader.ReadInt32()); // PKEY_AppUserModel_ID
                reader.ReadByte();
                Assert.Equal(0x1F, reader.ReadInt32()); // VT_LPWSTR
                // The length counts characters including the terminator, so "Spacer.Id" is stored
                // as 10 characters.
                Assert.Equal("Spacer.Id\0", Encoding.Unicode.GetString(reader.ReadBytes(reader.ReadInt32() * 2)));
            }
        }
    }
}
