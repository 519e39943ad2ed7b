// Stand-in for the interpreting and image-converting part of the Itenso RTF library (not served
// by NuGet), written from MailManipulator's calls only: BuildDoc walks the group tree and, with an
// image converter, writes each picture's data to a file in ImagesPath and lists it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Itenso.Rtf.Converter.Image;
using Itenso.Rtf.Interpreter;

namespace Itenso.Rtf
{
    public interface IRtfDocument
    {
    }
}

namespace Itenso.Rtf.Interpreter
{
    public class RtfInterpreterListenerFileLogger
    {
    }
}

namespace Itenso.Rtf.Converter.Image
{
    /// <summary>
    /// Supplied by the caller; this stand-in needs nothing of it.
    /// </summary>
    public interface IRtfVisualImageAdapter
    {
    }

    public interface IRtfConvertedImageInfo
    {
        string FileName { get; }
    }

    public class RtfImageConvertSettings
    {
        public RtfImageConvertSettings(IRtfVisualImageAdapter p_imageAdapter)
        {
        }

        public string ImagesPath { get; set; }
        public Color? BackgroundColor { get; set; }
        public float ScaleExtension { get; set; }
    }

    public class RtfImageConverter
    {
        private class ConvertedImageInfo : IRtfConvertedImageInfo
        {
            public string FileName { get; set; }
        }

        private readonly RtfImageConvertSettings m_settings;
        private readonly List<IRtfConvertedImageInfo> m_converted = new List<IRtfConvertedImageInfo>();

        public RtfImageConverter(RtfImageConvertSettings p_settings)
        {
            m_settings = p_settings;
        }

        public IList<IRtfConvertedImageInfo> ConvertedImages => m_converted;

        /// Writes the hex data of one \pict group to the next image file.
        internal void Convert(IRtfGroup p_pictGroup)
        {
            List<RtfTag> tags = p_pictGroup.Contents.OfType<RtfTag>().ToList();
            string extension = tags.Any(t => t.Name == "jpegblip") ? ".jpg"
                : tags.Any(t => t.Name == "emfblip") ? ".emf"
                : tags.Any(t => t.Name == "wmetafile") ? ".wmf" : ".png";
            string hex = new string(string.Concat(p_pictGroup.Contents.OfType<string>()).Where(Uri.IsHexDigit).ToArray());
            byte[] data = new byte[hex.Length / 2];
            for (int i = 0; i < data.Length; i++)
                data[i] = System.Convert.ToByte(hex.Substring(i * 2, 2), 16);
            string fileName = Path.Combine(m_settings.ImagesPath ?? string.Empty, "image" + (m_converted.Count + 1) + extension);
            File.WriteAllBytes(fileName, data);
            m_converted.Add(new ConvertedImageInfo { FileName = fileName });
        }
    }
}

namespace Itenso.Rtf.Support
{
    public static class RtfInterpreterTool
    {
        private class RtfDocument : IRtfDocument
        {
        }

        public static IRtfDocument BuildDoc(IRtfGroup p_rtfStructure, RtfInterpreterListenerFileLogger p_logger, RtfImageConverter p_imageConverter)
        {
            Visit(p_rtfStructure, p_imageConverter);
            return new RtfDocument();
        }

        private static void Visit(IRtfGroup p_group, RtfImageConverter p_imageConverter)
        {
            foreach (IRtfGroup child in p_group.Contents.OfType<IRtfGroup>())
            {
                if (p_imageConverter != null && child.Contents.OfType<RtfTag>().FirstOrDefault()?.Name == "pict")
                    p_imageConverter.Convert(child);
                else
                    Visit(child, p_imageConverter);
            }
        }
    }
}
