using System;
using System.IO;
using System.Text;

namespace TaskbarDock.ShellUtils
{
    /// <summary>
    /// Writes shell links (.lnk) in the Shell Link binary file format, in managed code.
    /// </summary>
    public static class ShellLinks
    {
        static readonly Guid ShellLinkClsid = new Guid("00021401-0000-0000-C000-000000000046");
        static readonly Guid AppUserModelFormatId = new Guid("9F4C2855-9F79-4B39-A8D0-E1D42DE1D5F3");
        const int AppUserModelIdPropertyId = 5;

        const uint HasLinkTargetIDList = 0x01;
        const uint HasLinkInfo = 0x02;
        const uint HasWorkingDir = 0x10;
        const uint HasArguments = 0x20;
        const uint HasIconLocation = 0x40;
        const uint IsUnicode = 0x80;

        /// <summary>
        /// Writes a link to a file path, or to a shell folder named "::{CLSID}". The icon is
        /// "path,index"; appId, when given, is stored as the link's AppUserModel ID. Empty strings
        /// leave a part out.
        /// </summary>
        public static void CreateLinkBasic(string link, string target, string workingFolder, string arguments, string iconLocation, string appId)
        {
            bool shellFolder = target.StartsWith("::");
            string iconPath = iconLocation;
            int iconIndex = 0;
            int comma = iconLocation.LastIndexOf(',');
            if (comma >= 0)
            {
                iconPath = iconLocation.Substring(0, comma);
                iconIndex = int.Parse(iconLocation.Substring(comma + 1));
            }

            uint flags = IsUnicode | (shellFolder ? HasLinkTargetIDList : HasLinkInfo);
            if (workingFolder != "") flags |= HasWorkingDir;
            if (arguments != "") flags |= HasArguments;
            if (iconPath != "") flags |= HasIconLocation;
            bool targetExists = !shellFolder && File.Exists(target);

            using (BinaryWriter writer = new BinaryWriter(File.Create(link)))
            {
                // ShellLinkHeader
                writer.Write(0x4C);
                writer.Write(ShellLinkClsid.ToByteArray());
                writer.Write(flags);
                writer.Write(targetExists ? (uint)File.GetAttributes(target) : 0u);
                writer.Write(0L); // creation, access and write times
                writer.Write(0L);
                writer.Write(0L);
                writer.Write(targetExists ? (uint)new FileInfo(target).Length : 0u);
                writer.Write(iconIndex);
                writer.Write(1); // SW_SHOWNORMAL
                writer.Write((ushort)0); // no hot key
                writer.Write((ushort)0);
                writer.Write(0);
                writer.Write(0);

                if (shellFolder)
                {
                    // LinkTargetIDList: one root item, the folder's CLSID, then the terminator.
                    writer.Write((ushort)22);
                    writer.Write((ushort)20);
                    writer.Write((byte)0x1F);
                    writer.Write((byte)0x60);
                    writer.Write(new Guid(target.Substring(2)).ToByteArray());
                    writer.Write((ushort)0);
                }
                else
                    WriteLinkInfo(writer, target);

                if (workingFolder != "") WriteCountedString(writer, workingFolder);
                if (arguments != "") WriteCountedString(writer, arguments);
                if (iconPath != "") WriteCountedString(writer, iconPath);

                if (appId != "") WriteAppUserModelId(writer, appId);
                writer.Write(0); // TerminalBlock
            }
        }

        /// <summary>
        /// LinkInfo with a fixed-disk VolumeID and the target as its local base path.
        /// </summary>
        static void WriteLinkInfo(BinaryWriter writer, string path)
        {
            byte[] basePath = Encoding.Default.GetBytes(path + "\0");
            const int headerSize = 0x1C;
            const int volumeIdSize = 0x11;
            writer.Write(headerSize + volumeIdSize + basePath.Length + 1);
            writer.Write(headerSize);
            writer.Write(1); // VolumeIDAndLocalBasePath
            writer.Write(headerSize);
            writer.Write(headerSize + volumeIdSize);
            writer.Write(0); // no network location
            writer.Write(headerSize + volumeIdSize + basePath.Length);

            writer.Write(volumeIdSize);
            writer.Write(3); // DRIVE_FIXED
            writer.Write(0); // serial number
            writer.Write(0x10); // volume label offset
            writer.Write((byte)0); // empty label

            writer.Write(basePath);
            writer.Write((byte)0); // empty common path suffix
        }

        static void WriteCountedString(BinaryWriter writer, string value)
        {
            writer.Write((ushort)value.Length);
            writer.Write(Encoding.Unicode.GetBytes(value));
        }

        /// <summary>
        /// A PropertyStoreDataBlock holding one serialized property storage with the AppUserModel
        /// ID as a VT_LPWSTR.
        /// </summary>
        static void WriteAppUserModelId(BinaryWriter writer, string appId)
        {
            byte[] characters = Encoding.Unicode.GetBytes(appId + "\0");
            int padded = (characters.Length + 3) & ~3;
            int valueSize = 4 + 4 + 1 + 4 + 4 + padded;
            int storageSize = 4 + 4 + 16 + valueSize + 4;

            writer.Write(4 + 4 + storageSize + 4);
            writer.Write(0xA0000009);

            writer.Write(storageSize);
            writer.Write(0x53505331); // "1SPS"
            writer.Write(AppUserModelFormatId.ToByteArray());

            writer.Write(valueSize);
            writer.Write(AppUserModelIdPropertyId);
            writer.Write((byte)0);
            writer.Write((ushort)0x1F); // VT_LPWSTR
            writer.Write((ushort)0);
            writer.Write(appId.Length + 1);
            writer.Write(characters);
            writer.Write(new byte[padded - characters.Length]);

            writer.Write(0); // end of the values
            writer.Write(0); // end of the storages
        }
    }
}
