// Stand-in for the MMS composer (MMSComposerGUI, a COM editor that can't be had here). A small
// dialog with one picture and one text: on OK it writes the SMIL folder (the parts and mms.smil),
// the MIME file, the preview bitmap and the last-MMS file at the paths given, and returns the
// MIME file's size in bytes; on Cancel it writes nothing and returns 0. The last-MMS file fills
// the dialog when it is opened again. Not the real product.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

namespace MMSComposerGUI
{
    public class MMSComposerClass
    {
        public int BitmapPreviewHeightInPixel { get; set; }
        public string InterfaceLanguage { get; set; }
        public uint MaxMmsSizeInKb { get; set; }
        public string PathToMMSComposerLib { get; set; }
        public string PathToSavePreviewBitmapImageFile { get; set; }
        public string PathToOutpuMimeFile { get; set; }
        public string PathToSaveContentAndSmil { get; set; }
        public string PathToMMSTemplates { get; set; }
        public string PathToLastMmsFile { get; set; }

        public int ShowMMSComposer()
        {
            string picture = "", text = "";
            if (File.Exists(PathToLastMmsFile))
            {
                XElement last = XDocument.Load(PathToLastMmsFile).Root;
                picture = (string)last.Element("picture") ?? "";
                text = (string)last.Element("text") ?? "";
            }
            using (var dialog = new Form { Text = "MMS Composer", Width = 480, Height = 360, Name = "MMSComposer" })
            {
                var pictureBox = new TextBox { Dock = DockStyle.Top, Text = picture, Name = "picture" };
                var browse = new Button { Dock = DockStyle.Top, Text = "Picture..." };
                var textBox = new TextBox { Dock = DockStyle.Fill, Multiline = true, Text = text, Name = "text" };
                var ok = new Button { Dock = DockStyle.Bottom, Text = "OK", DialogResult = DialogResult.OK, Name = "ok" };
                browse.Click += (s, e) =>
                {
                    using (var open = new OpenFileDialog { Filter = "Pictures|*.png;*.jpg;*.jpeg;*.gif;*.bmp" })
                        if (open.ShowDialog() == DialogResult.OK) pictureBox.Text = open.FileName;
                };
                dialog.Controls.Add(textBox);
                dialog.Controls.Add(browse);
                dialog.Controls.Add(pictureBox);
                dialog.Controls.Add(ok);
                dialog.AcceptButton = ok;
                if (dialog.ShowDialog() != DialogResult.OK) return 0;
                picture = pictureBox.Text.Trim();
                text = textBox.Text;
            }
            return Write(picture, text);
        }

        /// <summary>The path with the separators of this system (the add-in passes Windows' ones).</summary>
        private static string Local(string path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }

        private int Write(string picture, string text)
        {
            string smilFolder = Local(PathToSaveContentAndSmil);
            Directory.CreateDirectory(smilFolder);
            foreach (string old in Directory.GetFiles(smilFolder)) File.Delete(old);
            var smil = new StringBuilder("<smil><head><layout><root-layout/><region id=\"Image\"/><region id=\"Text\"/></layout></head><body><par dur=\"5000ms\">");
            var mime = new StringBuilder("MIME-Version: 1.0\r\nContent-Type: multipart/related; boundary=\"mms-part\"; type=\"application/smil\"\r\n");
            string pictureName = null;
            if (picture.Length > 0)
            {
                pictureName = Path.GetFileName(picture);
                File.Copy(picture, Path.Combine(smilFolder, pictureName), true);
                smil.Append("<img src=\"" + pictureName + "\" region=\"Image\"/>");
                Part(mime, pictureName, "image/" + Path.GetExtension(picture).TrimStart('.').ToLower(), File.ReadAllBytes(picture));
            }
            if (text.Length > 0)
            {
                File.WriteAllText(Path.Combine(smilFolder, "text.txt"), text);
                smil.Append("<text src=\"text.txt\" region=\"Text\"/>");
                Part(mime, "text.txt", "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(text));
            }
            smil.Append("</par></body></smil>");
            File.WriteAllText(Path.Combine(smilFolder, "mms.smil"), smil.ToString());
            Part(mime, "mms.smil", "application/smil", Encoding.UTF8.GetBytes(smil.ToString()));
            mime.Append("--mms-part--\r\n");
            Directory.CreateDirectory(Path.GetDirectoryName(PathToOutpuMimeFile));
            File.WriteAllText(PathToOutpuMimeFile, mime.ToString());
            Preview(pictureName == null ? null : Path.Combine(smilFolder, pictureName), text);
            new XDocument(new XElement("mms", new XElement("picture", picture), new XElement("text", text))).Save(PathToLastMmsFile);
            return (int)new FileInfo(PathToOutpuMimeFile).Length;
        }

        private static void Part(StringBuilder mime, string name, string type, byte[] content)
        {
            mime.Append("\r\n--mms-part\r\nContent-Type: " + type + "\r\nContent-ID: <" + name + ">\r\nContent-Location: " + name
                + "\r\nContent-Transfer-Encoding: base64\r\n\r\n" + Convert.ToBase64String(content, Base64FormattingOptions.InsertLineBreaks) + "\r\n");
        }

        /// <summary>The picture above the text, as high as BitmapPreviewHeightInPixel.</summary>
        private void Preview(string picture, string text)
        {
            int height = BitmapPreviewHeightInPixel > 0 ? BitmapPreviewHeightInPixel : 640;
            int width = height * 3 / 4;
            using (var bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                int textTop = 0;
                if (picture != null)
                    using (Image image = Image.FromFile(picture))
                    {
                        float scale = Math.Min((float)width / image.Width, height * 0.6f / image.Height);
                        textTop = (int)(image.Height * scale);
                        g.DrawImage(image, 0, 0, image.Width * scale, textTop);
                    }
                using (var font = new Font(FontFamily.GenericSansSerif, 12))
                    g.DrawString(text, font, Brushes.Black, new RectangleF(4, textTop + 4, width - 8, height - textTop - 8));
                Directory.CreateDirectory(Path.GetDirectoryName(PathToSavePreviewBitmapImageFile));
                bitmap.Save(PathToSavePreviewBitmapImageFile, ImageFormat.Bmp);
            }
        }
    }
}
