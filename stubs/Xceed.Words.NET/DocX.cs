// Replacement for Xceed.Words.NET (DocX), which NuGet does not serve here: only the members that
// SalaryDoc calls. It writes a real .docx through DocumentFormat.OpenXml: runs with their text, bold,
// size and font, paragraph alignment and spacing, tables with the rows added later, the first-page
// header and footer, and pictures.
using System.Collections.Generic;
using System.IO;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Xceed.Words.NET
{
    /// <summary>
    /// Builds OpenXml elements as the calls are made and writes them all only in Save. Xceed's DocX
    /// gives Headers and Footers with First, Odd and Even members and links all three. This stub
    /// has only First, so only a first-page header and footer reach the file, and the other pages
    /// get none.
    /// </summary>
    public enum DocumentTypes
    {
        Document,
    }

    public enum Alignment
    {
        left,
        center,
        right,
    }

    public enum AutoFit
    {
        ColumnWidth,
    }

    public enum TableDesign
    {
        TableGrid,
        PlainTable4,
    }

    public class Font
    {
        public Font(string name)
        {
            this.Name = name;
        }

        public string Name { get; }
    }

    /// <summary>
    /// What holds paragraphs and tables: the document body, a header or a footer.
    /// </summary>
    public abstract class Container
    {
        internal readonly OpenXmlCompositeElement element;

        protected Container(OpenXmlCompositeElement element)
        {
            this.element = element;
            this.Tables = new List<Table>();
        }

        public List<Table> Tables { get; }

        public Paragraph InsertParagraph()
        {
            return this.InsertParagraph("");
        }

        public Paragraph InsertParagraph(string text)
        {
            var paragraph = new Paragraph();
            this.element.AppendChild(paragraph.element);
            return paragraph.Append(text);
        }

        public Table InsertTable(int rowCount, int columnCount)
        {
            var table = new Table(rowCount, columnCount);
            this.element.AppendChild(table.element);
            this.Tables.Add(table);
            return table;
        }

        /// <summary>
        /// Word wants a header, a footer or a body to end with a paragraph, not a table.
        /// </summary>
        internal OpenXmlCompositeElement Finish()
        {
            if (!(this.element.LastChild is W.Paragraph))
            {
                this.element.AppendChild(new W.Paragraph());
            }
            return this.element;
        }
    }

    public class Header : Container
    {
        internal Header() : base(new W.Header())
        {
        }
    }

    public class Footer : Container
    {
        internal Footer() : base(new W.Footer())
        {
        }
    }

    public class Headers
    {
        public Header First { get; } = new Header();
    }

    public class Footers
    {
        public Footer First { get; } = new Footer();
    }

    public class Paragraph
    {
        internal readonly W.Paragraph element;
        private readonly W.ParagraphProperties properties;
        private W.Run lastRun;

        internal Paragraph()
        {
            this.properties = new W.ParagraphProperties();
            this.element = new W.Paragraph(this.properties);
        }

        public Alignment Alignment
        {
            set
            {
                var justification = value == Alignment.center ? W.JustificationValues.Center
                    : value == Alignment.right ? W.JustificationValues.Right : W.JustificationValues.Left;
                this.properties.Justification = new W.Justification { Val = justification };
            }
        }

        /// <summary>
        /// Adds the text as a new run; the formatting calls that follow apply to that run. A line
        /// break in the text becomes a break in the run.
        /// </summary>
        public Paragraph Append(string text)
        {
            var run = this.NewRun();
            var lines = text.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0)
                {
                    run.AppendChild(new W.Break());
                }
                run.AppendChild(new W.Text(lines[i]) { Space = SpaceProcessingModeValues.Preserve });
            }
            return this;
        }

        public Paragraph AppendPicture(Picture picture)
        {
            this.NewRun().AppendChild(picture.ToDrawing());
            return this;
        }

        public Paragraph Bold()
        {
            this.LastRunProperties().Bold = new W.Bold();
            return this;
        }

        /// <summary>
        /// The size is in points; Word stores half-points.
        /// </summary>
        public Paragraph FontSize(double fontSize)
        {
            this.LastRunProperties().FontSize = new W.FontSize { Val = ((int)(fontSize * 2)).ToString() };
            return this;
        }

        public Paragraph Font(Font font)
        {
            this.LastRunProperties().RunFonts = new W.RunFonts { Ascii = font.Name, HighAnsi = font.Name, ComplexScript = font.Name };
            return this;
        }

        /// <summary>
        /// The spacing is in points; Word stores twentieths of a point.
        /// </summary>
        public Paragraph SpacingAfter(double spacingAfter)
        {
            this.properties.SpacingBetweenLines = new W.SpacingBetweenLines { After = ((int)(spacingAfter * 20)).ToString() };
            return this;
        }

        private W.Run NewRun()
        {
            this.lastRun = new W.Run(new W.RunProperties());
            this.element.AppendChild(this.lastRun);
            return this.lastRun;
        }

        private W.RunProperties LastRunProperties()
        {
            return (this.lastRun ?? this.NewRun()).RunProperties;
        }
    }

    public class Cell
    {
        internal readonly W.TableCell element;
        private readonly W.TableCellWidth width;

        internal Cell(int widthInTwips)
        {
            this.width = new W.TableCellWidth { Type = W.TableWidthUnitValues.Dxa, Width = widthInTwips.ToString() };
            var paragraph = new Paragraph();
            this.element = new W.TableCell(new W.TableCellProperties(this.width), paragraph.element);
            this.Paragraphs = new List<Paragraph> { paragraph };
        }

        public List<Paragraph> Paragraphs { get; }

        /// <summary>
        /// The width is in points.
        /// </summary>
        public double Width
        {
            set
            {
                this.width.Width = ((int)(value * 20)).ToString();
            }
        }
    }

    public class Row
    {
        internal readonly W.TableRow element;

        internal Row(int columnCount, int cellWidthInTwips)
        {
            this.element = new W.TableRow();
            this.Cells = new List<Cell>();
            for (int i = 0; i < columnCount; i++)
            {
                var cell = new Cell(cellWidthInTwips);
                this.element.AppendChild(cell.element);
                this.Cells.Add(cell);
            }
        }

        public List<Cell> Cells { get; }
    }

    public class Table
    {
        // Width of the text on an A4 page with the margins Word starts with.
        private const int TextWidthInTwips = 9000;

        internal readonly W.Table element;
        private readonly W.TableProperties properties;
        private readonly int columnCount;

        internal Table(int rowCount, int columnCount)
        {
            this.columnCount = columnCount;
            this.properties = new W.TableProperties(new W.TableWidth { Type = W.TableWidthUnitValues.Auto, Width = "0" });
            var grid = new W.TableGrid();
            for (int i = 0; i < columnCount; i++)
            {
                grid.AppendChild(new W.GridColumn { Width = (TextWidthInTwips / columnCount).ToString() });
            }
            this.element = new W.Table(this.properties, grid);
            this.Rows = new List<Row>();
            for (int i = 0; i < rowCount; i++)
            {
                this.InsertRow();
            }
        }

        public List<Row> Rows { get; }

        /// <summary>
        /// TableGrid draws every border; PlainTable4 draws none.
        /// </summary>
        public TableDesign Design
        {
            // Xceed's DocX applies the built-in Word table style of that name. This stub sets only
            // the six borders, so PlainTable4 gives no borders and none of that style's other
            // formatting.
            set
            {
                var line = value == TableDesign.TableGrid ? W.BorderValues.Single : W.BorderValues.None;
                this.properties.TableBorders = new W.TableBorders(
                    new W.TopBorder { Val = line, Size = 4 },
                    new W.LeftBorder { Val = line, Size = 4 },
                    new W.BottomBorder { Val = line, Size = 4 },
                    new W.RightBorder { Val = line, Size = 4 },
                    new W.InsideHorizontalBorder { Val = line, Size = 4 },
                    new W.InsideVerticalBorder { Val = line, Size = 4 });
            }
        }

        /// <summary>
        /// ColumnWidth keeps the widths of the columns as they are set.
        /// </summary>
        public AutoFit AutoFit
        {
            set
            {
                this.properties.TableLayout = new W.TableLayout { Type = W.TableLayoutValues.Fixed };
            }
        }

        /// <summary>
        /// Adds an empty row at the end of the table.
        /// </summary>
        public Row InsertRow()
        {
            var row = new Row(this.columnCount, TextWidthInTwips / this.columnCount);
            this.element.AppendChild(row.element);
            this.Rows.Add(row);
            return row;
        }
    }

    public class Image
    {
        internal Image(string fileName, string id)
        {
            this.Data = File.ReadAllBytes(fileName);
            this.Id = id;
            var extension = Path.GetExtension(fileName).ToLowerInvariant();
            this.PartType = extension == ".jpg" || extension == ".jpeg" ? ImagePartType.Jpeg : ImagePartType.Png;
        }

        internal byte[] Data { get; }

        /// <summary>
        /// The relationship id under which every part of the document reaches the picture.
        /// </summary>
        internal string Id { get; }

        internal PartTypeInfo PartType { get; }

        /// <summary>
        /// The size is in pixels.
        /// </summary>
        public Picture CreatePicture(int height, int width)
        {
            return new Picture(this, height, width);
        }
    }

    public class Picture
    {
        private const long EmusPerPixel = 9525;
        private static uint count;
        private readonly Image image;
        private readonly int height;
        private readonly int width;

        internal Picture(Image image, int height, int width)
        {
            this.image = image;
            this.height = height;
            this.width = width;
        }

        internal W.Drawing ToDrawing()
        {
            var id = ++count;
            long cx = this.width * EmusPerPixel;
            long cy = this.height * EmusPerPixel;
            var picture = new PIC.Picture(
                new PIC.NonVisualPictureProperties(
                    new PIC.NonVisualDrawingProperties { Id = id, Name = "Picture " + id },
                    new PIC.NonVisualPictureDrawingProperties()),
                new PIC.BlipFill(new A.Blip { Embed = this.image.Id }, new A.Stretch(new A.FillRectangle())),
                new PIC.ShapeProperties(
                    new A.Transform2D(new A.Offset { X = 0, Y = 0 }, new A.Extents { Cx = cx, Cy = cy }),
                    new A.PresetGeometry(new A.AdjustValueList()) { Preset = A.ShapeTypeValues.Rectangle }));
            return new W.Drawing(new DW.Inline(
                new DW.Extent { Cx = cx, Cy = cy },
                new DW.DocProperties { Id = id, Name = "Picture " + id },
                new A.Graphic(new A.GraphicData(picture) { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" })));
        }
    }

    public class DocX : Container
    {
        private readonly string fileName;
        private readonly List<Image> images = new List<Image>();

        private DocX(string fileName) : base(new W.Body())
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// Nothing is written until Save.
        /// </summary>
        public static DocX Create(string fileName, DocumentTypes documentType)
        {
            return new DocX(fileName);
        }

        public Headers Headers { get; private set; }

        public Footers Footers { get; private set; }

        public bool DifferentFirstPage { get; set; }

        public bool DifferentOddAndEvenPages { get; set; }

        public void AddHeaders()
        {
            this.Headers = new Headers();
        }

        public void AddFooters()
        {
            this.Footers = new Footers();
        }

        /// <summary>
        /// Reads the picture at once, so a missing file throws here.
        /// </summary>
        public Image AddImage(string fileName)
        {
            var image = new Image(fileName, "rIdImage" + (this.images.Count + 1));
            this.images.Add(image);
            return image;
        }

        /// <summary>
        /// Writes the document to the file named at Create; throws when the file cannot be written.
        /// </summary>
        public void Save()
        {
            using (var package = WordprocessingDocument.Create(this.fileName, WordprocessingDocumentType.Document))
            {
                var mainPart = package.AddMainDocumentPart();
                var imageParts = new Dictionary<string, ImagePart>();
                foreach (var image in this.images)
                {
                    var imagePart = mainPart.AddImagePart(image.PartType, image.Id);
                    using (var data = new MemoryStream(image.Data))
                    {
                        imagePart.FeedData(data);
                    }
                    imageParts.Add(image.Id, imagePart);
                }

                var section = new W.SectionProperties();
                if (this.Headers != null)
                {
                    var headerPart = mainPart.AddNewPart<HeaderPart>();
                    headerPart.Header = (W.Header)this.Headers.First.Finish();
                    AddImages(headerPart, imageParts);
                    section.AppendChild(new W.HeaderReference { Type = W.HeaderFooterValues.First, Id = mainPart.GetIdOfPart(headerPart) });
                }
                if (this.Footers != null)
                {
                    var footerPart = mainPart.AddNewPart<FooterPart>();
                    footerPart.Footer = (W.Footer)this.Footers.First.Finish();
                    AddImages(footerPart, imageParts);
                    section.AppendChild(new W.FooterReference { Type = W.HeaderFooterValues.First, Id = mainPart.GetIdOfPart(footerPart) });
                }
                if (this.DifferentFirstPage)
                {
                    section.AppendChild(new W.TitlePage());
                }
                if (this.DifferentOddAndEvenPages)
                {
                    mainPart.AddNewPart<DocumentSettingsPart>().Settings = new W.Settings(new W.EvenAndOddHeaders());
                }

                var body = this.Finish();
                body.AppendChild(section);
                mainPart.Document = new W.Document(body);
            }
        }

        private static void AddImages(OpenXmlPart part, Dictionary<string, ImagePart> imageParts)
        {
            foreach (var imagePart in imageParts)
            {
                part.AddPart(imagePart.Value, imagePart.Key);
            }
        }
    }
}
