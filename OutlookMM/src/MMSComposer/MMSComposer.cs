/*
 * Manages one MMS message's working folder under the user data directory and drives the external
 * MMSComposerClass editor. The folder holds mime/mms.mime, a smil folder with content files,
 * preview images and composer.mms. The constructor creates the folder layout. Open configures and
 * shows the editor, then turns its BMP preview into PNG. MapMMS copies the saved content into an
 * Outlook MobileItem. The static helpers read a preview, a size or a zip of the content for a
 * given id without an instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using MMSComposerGUI;
using Microsoft.Win32;
using System.Reflection;
using System.Drawing;
using OutlookMM.Localization;
using System.Text.RegularExpressions;
using OutlookMM.Factories;
using OutlookMM.Settings;
using System.Diagnostics;
using System.Xml.Linq;
using ICSharpCode.SharpZipLib.Zip;
using OutlookMM.Log;

namespace OutlookMM.MMSComposer
{
    public class MMSComposer
    {
        private const string MMSFolderName = "MMS";
        private const string MimeFile = "mms.mime";
        private const string PreviewFile = "preview.bmp";
        private const string PreviewFilePNG = "preview.png";
        private const string SmilFolder = @"smil\";
        private const string MimeFolder = "mime";
        private const string PreviewFolder = "preview";
        private const string ComposerSerializationFile = @"composer.mms";
        TraceSource Logger;

        /// <summary>
        /// A field initializer, so it runs before the constructor body. It resolves the data
        /// directory through Factory at construction time.
        /// </summary>
        private string UserDataFolder = Factory.GetDataManager().UserDataDirectory;

        //FIELDS
        private string _id;
        private string _SavePreviewBitmapImageFile;
        private string _SavePreviewPNGImageFile;
        private string _PathToOutpuMimeFile;
        private string _PathToSaveContentAndSmil;
        private string _PathToComposerSerializationFile;

        /// <summary>
        /// Returns null for an empty id or a missing preview.png. Otherwise it returns an image
        /// loaded from memory.
        /// </summary>
        public static Image GetPreview(string id)
        {
            if (String.IsNullOrEmpty(id))
                return null;
            string preview = Path.Combine(Path.Combine(Path.Combine(Path.Combine(Factory.GetDataManager().UserDataDirectory, MMSFolderName), id), PreviewFolder), PreviewFilePNG);
            if (!File.Exists(preview))
                return null;
            // Reading the bytes first means the returned Image does not keep the file open.
            byte[] ImageData = File.ReadAllBytes(preview);
            MemoryStream m = new MemoryStream(ImageData);
            return Image.FromStream(m);
        }

        /// <summary>
        /// Zips the top-level files of the message's smil folder. EncodedFiles lists the .txt files
        /// that were stored Base64-encoded, or stays null when there are none.
        /// </summary>
        public static byte[] GetMMSContentInZip(string id, out string[] EncodedFiles)
        {
            EncodedFiles = null;
            if (String.IsNullOrEmpty(id))
                return null;
            string content = Path.Combine(Path.Combine(Path.Combine(Factory.GetDataManager().UserDataDirectory, MMSFolderName), id), SmilFolder);
            return ZipFolder(content, out EncodedFiles);
        }

        /// <summary>
        /// Size of mms.mime in whole KB, or 0 when the file is missing.
        /// </summary>
        public static int GetSizeOfMMSInKB(string id)
        {
            string pahtToMimeMMSFolder = Path.Combine(Path.Combine(Path.Combine(Path.Combine(Factory.GetDataManager().UserDataDirectory, MMSFolderName), id), MimeFolder), MimeFile);
            if (File.Exists(pahtToMimeMMSFolder))
            {
                FileInfo fileInfo = new FileInfo(pahtToMimeMMSFolder);
                long sizeInBytes = fileInfo.Length;
                // sizeInBytes / 1024 is integer division on a long, done before the cast. For
                // example, 2047 bytes gives 1, and Floor changes nothing.
                return (int)Math.Floor((double)(sizeInBytes / 1024));
            }
            else
                return 0;
        }

        /// <summary>
        /// Returns null when the folder is missing or has no files directly inside it. Subfolders
        /// are not included, because GetFiles is not recursive.
        /// </summary>
        private static byte[] ZipFolder(string folderName, out string[] EncodedFiles)
        {
            EncodedFiles = null;
            if (!Directory.Exists(folderName))
            {
                return null;
            }
            if (Directory.GetFiles(folderName).Count<string>() == 0)
                return null;
            List<string> crFiles = new List<string>();
            
            string[] filenames = Directory.GetFiles(folderName, "*.*");
            using (MemoryStream ms = new MemoryStream())
            using (ZipOutputStream s = new ZipOutputStream(ms))
            {
                s.UseZip64 = UseZip64.Off;
                foreach (string file in filenames)
                {
                    string fileToZip = file;
                    // The entry name is taken before ToBase64 may swap the path to a temp copy.
                    // The zip therefore keeps the original file name even for encoded files.
                    string fileName = Path.GetFileName(fileToZip);
                    if (ToBase64(ref fileToZip))
                        crFiles.Add(fileName);
                    var entry = new ZipEntry(fileName);
                    s.PutNextEntry(entry);
                    // Each file is copied in chunks of up to 1,024,000 bytes. The loop ends when
                    // Read returns 0, and that last zero-length write adds nothing.
                    byte[] buffer = new byte[1024000];
                    using (FileStream fs = new FileStream(fileToZip, FileMode.Open, FileAccess.Read))
                    {
                        int sourceBytes;
                        do
                        {
                            sourceBytes = fs.Read(buffer, 0, buffer.Length);
                            s.Write(buffer, 0, sourceBytes);
                        } while (sourceBytes > 0);
                        fs.Close();
                    }
                }
                // Closing the zip stream writes the archive's central directory. This must happen
                // before ms.ToArray(), which still works on a closed MemoryStream.
                s.Close();
                ms.Close();
                if(crFiles.Count != 0)
                    EncodedFiles = crFiles.ToArray();
                return ms.ToArray();
            }
        }

        /// <summary>
        /// True when the text has any character outside 7-bit ASCII. For example, "Hi" strips to
        /// the same length and gives false, while "Привет" strips to "" and gives true.
        /// </summary>
        private static bool needTobeEncoded(string text)
        {
            string onlySimbols  = Regex.Replace(text, @"[^\u0000-\u007F]", "");
            if (onlySimbols.Length == text.Length)
                return false;
            return true;
        }

        /// <summary>
        /// Only files whose extension is exactly ".txt" (case-sensitive) are considered. A .txt
        /// file with non-ASCII text is written as Base64 of its UTF-8 bytes to a same-named file in
        /// the temp folder, overwriting any earlier copy. The ref path is then pointed at that file
        /// and the method returns true. All other files are left untouched and it returns false.
        /// </summary>
        private static bool ToBase64(ref string filename)
        {
            if (Path.GetExtension(filename) == ".txt")
            {
                string tempPath = Path.GetTempPath();
                string newFilename = Path.Combine(tempPath, Path.GetFileName(filename));
                string sourseString;

                using (StreamReader sr = new StreamReader(filename))
                {
                    sourseString = sr.ReadToEnd();
                    sr.Close();
                }
                if (needTobeEncoded(sourseString))
                {
                    UTF8Encoding encoding = new UTF8Encoding();
                    byte[] bytes = encoding.GetBytes(sourseString);
                    string encodedString = Convert.ToBase64String(bytes, 0, bytes.Length);

                    using (TextWriter tw = File.CreateText(newFilename))
                    {
                        tw.Write(encodedString);
                    }
                    filename = newFilename;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Stores the full paths the editor and the helpers use. The data directory comes from the
        /// field initializer.
        /// </summary>
        public MMSComposer(string id)
        {
            Logger = LogManager.GetLogger("MMSComposer");
            _id = id;
            string mmsFolder = Path.Combine(UserDataFolder, MMSFolderName);
            string thisMMSFolder = Path.Combine(mmsFolder, _id);
            string pahtToMimeMMSFolder = Path.Combine(Path.Combine(thisMMSFolder, MimeFolder), MimeFile);
            string pahtToSMILMMSFolder = Path.Combine(thisMMSFolder, SmilFolder);
            string pahtToPreviewBMPMMSFolder = Path.Combine(Path.Combine(thisMMSFolder, PreviewFolder), PreviewFile);
            string pathToPreviewPNGFolder = Path.Combine(Path.Combine(thisMMSFolder, PreviewFolder), PreviewFilePNG);
            string composerSerialization = Path.Combine(thisMMSFolder, ComposerSerializationFile);

            _SavePreviewBitmapImageFile = pahtToPreviewBMPMMSFolder;
            _SavePreviewPNGImageFile = pathToPreviewPNGFolder;
            _PathToOutpuMimeFile = pahtToMimeMMSFolder;
            _PathToSaveContentAndSmil = pahtToSMILMMSFolder;
            _PathToComposerSerializationFile = composerSerialization;

            // The subfolders are created only when the message folder itself is missing. An
            // existing folder is left as it is.
            if (!Directory.Exists(thisMMSFolder))
            {
                Directory.CreateDirectory(thisMMSFolder);
                Directory.CreateDirectory(Path.Combine(thisMMSFolder, MimeFolder));
                Directory.CreateDirectory(Path.Combine(thisMMSFolder, SmilFolder));
                Directory.CreateDirectory(Path.Combine(thisMMSFolder, PreviewFolder));
            }
        }

        /// <summary>
        /// Deletes every file, but no folder, under this message's folder. It then copies
        /// composer.mms and preview.png from the oldID folder if they exist. Nothing happens when
        /// this folder is missing. If oldID equals this id, the sources are already deleted, so
        /// nothing is copied.
        /// </summary>
        public void Refresh(string oldID)
        {
            string mmsFolder = Path.Combine(UserDataFolder, MMSFolderName);
            string oldMMSPath = Path.Combine(mmsFolder, oldID);
            string thisMMSFolder = Path.Combine(mmsFolder, _id);
            if (Directory.Exists(thisMMSFolder))
            {
                string[] filesToDelete = Directory.GetFiles(thisMMSFolder, "*.*", SearchOption.AllDirectories);
                foreach (string fileToDelete in filesToDelete)
                    File.Delete(fileToDelete);
                if(File.Exists(Path.Combine(oldMMSPath, ComposerSerializationFile)))
                    File.Copy(Path.Combine(oldMMSPath, ComposerSerializationFile), Path.Combine(thisMMSFolder, ComposerSerializationFile));
                if (File.Exists(Path.Combine(Path.Combine(oldMMSPath, PreviewFolder), PreviewFilePNG)))
                    File.Copy(Path.Combine(Path.Combine(oldMMSPath, PreviewFolder), PreviewFilePNG), Path.Combine(Path.Combine(thisMMSFolder, PreviewFolder), PreviewFilePNG));
            }
        }

        /// <summary>
        /// Opens the editor modally, converts its preview afterwards, and returns the editor's
        /// result divided by 1024 with integer division.
        /// </summary>
        public int Open()
        {
            // The assembly's Location is a plain file path, so its folder is the composer's folder.
            Logger.TraceInformation("Path to MMS Composer: " + Path.GetDirectoryName(Assembly.GetAssembly(typeof(MMSComposerClass)).Location));
            MMSComposerClass composer = new MMSComposerClass();

            composer.BitmapPreviewHeightInPixel = 640;
            composer.InterfaceLanguage = UserSettings.Instance.Language;
            composer.MaxMmsSizeInKb = (uint)GlobalSettings.Instance.MaxMmsSizeInKb;
            string pathToMMSComposerGUIDLL = GetPathToGUIFromRegistry();
            // The registry path is used only when it actually contains MMSComposer.dll. Otherwise
            // the library path falls back to this assembly's folder.
            if (!String.IsNullOrEmpty(pathToMMSComposerGUIDLL) && File.Exists(Path.Combine(pathToMMSComposerGUIDLL, "MMSComposer.dll")))
                composer.PathToMMSComposerLib = pathToMMSComposerGUIDLL;
            else
                composer.PathToMMSComposerLib = Path.GetDirectoryName(Assembly.GetAssembly(typeof(MMSComposer)).Location);

            composer.PathToSavePreviewBitmapImageFile = _SavePreviewBitmapImageFile;

            composer.PathToOutpuMimeFile = _PathToOutpuMimeFile;

            composer.PathToSaveContentAndSmil = _PathToSaveContentAndSmil;

            var templatesPath = GetPathToTemplatesFromRegistry();
            // The templates path is set only when the registry provides one, so the editor's own
            // default stays otherwise.
            if (!String.IsNullOrEmpty(templatesPath))
                composer.PathToMMSTemplates = templatesPath;

            composer.PathToLastMmsFile = _PathToComposerSerializationFile;

            int size = (int)Math.Floor((double)(composer.ShowMMSComposer() / 1024));
            // Runs after ShowMMSComposer returns, because it reads the BMP the editor saved.
            ConvertPreview();
            return size;
        }

        /// <summary>
        /// Reads MMSComposerTemplatePath from the current user's MMSComposer registry key. It
        /// returns an empty string when the key or value is absent, or on any exception, including
        /// a value that is not a string.
        /// </summary>
        private string GetPathToTemplatesFromRegistry()
        {
            try
            {
                RegistryKey myKey = Registry.CurrentUser.OpenSubKey(@"Software\ObveMex\MMSComposer");

                if (myKey != null)
                {
                    object myObject = myKey.GetValue("MMSComposerTemplatePath");
                    myKey.Close();

                    if (myObject != null)
                        return (string)myObject;
                }
                return String.Empty;
            }
            catch (Exception)
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Same lookup for MMSComposerDllPath, with the same empty-string results when the key or
        /// value is absent or reading fails.
        /// </summary>
        private string GetPathToGUIFromRegistry()
        {
            try
            {
                RegistryKey myKey = Registry.CurrentUser.OpenSubKey(@"Software\ObveMex\MMSComposer");

                if (myKey != null)
                {
                    object myObject = myKey.GetValue("MMSComposerDllPath");
                    myKey.Close();

                    if (myObject != null)
                        return (string)myObject;
                }
                return String.Empty;
            }
            catch (Exception)
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Saves the BMP preview as preview.png, replacing any older PNG, then deletes the BMP.
        /// </summary>
        private void ConvertPreview()
        {
            if (File.Exists(_SavePreviewBitmapImageFile))
            {
                Bitmap bmp = new Bitmap(_SavePreviewBitmapImageFile);
                bmp.Save(_SavePreviewPNGImageFile, System.Drawing.Imaging.ImageFormat.Png);
                // The Bitmap holds its source file open, so it must be disposed before
                // File.Delete.
                bmp.Dispose();
                File.Delete(_SavePreviewBitmapImageFile);
            }
        }

        /// <summary>
        /// Replaces all attachments of the Outlook item with the non-.smil files from the content
        /// folder. SMILBody is set from mms.smil when that file exists.
        /// </summary>
        public void MapMMS(Microsoft.Office.Interop.Outlook.MobileItem mms)
        {
            int attachmentsCount = mms.Attachments.Count;
            // Outlook collections are 1-based, so removal runs from Count down to 1 and the
            // indices still to remove never shift.
            for (; attachmentsCount > 0; attachmentsCount--)
                mms.Attachments.Remove(attachmentsCount);

            DirectoryInfo directory = new DirectoryInfo(_PathToSaveContentAndSmil);
            foreach (FileInfo file in directory.GetFiles())
            {
                if (file.Extension.ToLower() != ".smil")
                {
                    Microsoft.Office.Interop.Outlook.Attachment a = mms.Attachments.Add(file.FullName, Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue);
                    // Stores the bare file name on each attachment through this MAPI property tag.
                    a.PropertyAccessor.SetProperty("http://schemas.microsoft.com/mapi/proptag/0x3712001F", file.Name);
                }
            }
            if (File.Exists(Path.Combine(_PathToSaveContentAndSmil, "mms.smil")))
            {
                using (StreamReader sr = new StreamReader(Path.Combine(_PathToSaveContentAndSmil, "mms.smil")))
                {
                    mms.SMILBody = sr.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// Collects the src attribute values of every element under the root's body element. A SMIL
        /// document with no body element makes the query throw.
        /// </summary>
        private List<string> GetAttachmentsFileName(XDocument smil)
        {
            List<string> SrcName = new List<string>();
            IEnumerable<string> childElements =
                from element in smil.Root.Element("body").Descendants()
                where element.Attribute("src") != null
                select element.Attribute("src").Value;
            if (childElements != null && childElements.Count() != 0)
                SrcName.AddRange(childElements);
            return SrcName;
        }
    }
}
