// Stand-in for com.lowagie.text.pdf's PdfWriter, PdfContentByte, PdfTemplate and DefaultFontMapper:
// pictures drawn into a template are placed on the page with PDFsharp, and the PDF is written to the
// stream when the document closes.
using System.Collections.Generic;
using PdfSharp.Drawing;

namespace com.lowagie.text.pdf
{
	public class PdfWriter : java.lang.Object
	{
		private readonly Document document;
		private readonly java.io.OutputStream stream;
		private readonly PdfContentByte content;
		internal PdfSharp.Pdf.PdfDocument pdf;
		internal PdfSharp.Pdf.PdfPage page;

		private PdfWriter(Document document, java.io.OutputStream stream)
		{
			this.document = document;
			this.stream = stream;
			content = new PdfContentByte(this);
		}

		public static PdfWriter getInstance(Document document, java.io.OutputStream os)
		{
			return document.writer = new PdfWriter(document, os);
		}

		public virtual PdfContentByte getDirectContent() { return content; }

		internal void open()
		{
			pdf = new PdfSharp.Pdf.PdfDocument();
			page = pdf.AddPage();
			page.Width = XUnit.FromPoint(document.pageSize.width);
			page.Height = XUnit.FromPoint(document.pageSize.height);
		}

		internal void close()
		{
			if (pdf != null)
			{
				System.IO.MemoryStream m = new System.IO.MemoryStream();
				pdf.Save(m);
				stream.write(m.ToArray());
			}
			stream.close();
		}
	}

	public class PdfContentByte : java.lang.Object
	{
		private readonly PdfWriter writer;
		internal PdfContentByte(PdfWriter writer) { this.writer = writer; }

		public virtual PdfTemplate createTemplate(float width, float height) { return new PdfTemplate(width, height); }

		/// <summary>Places the template with its lower left corner at (x, y), PDF coordinates rising upwards.</summary>
		public virtual void addTemplate(PdfTemplate template, float x, float y)
		{
			try
			{
				XGraphics g = XGraphics.FromPdfPage(writer.page);
				try
				{
					double top = writer.page.Height.Point - y - template.height;
					foreach (KeyValuePair<byte[], java.awt.geom.Rectangle2D> picture in template.pictures)
					{
						using (XImage image = XImage.FromStream(new System.IO.MemoryStream(picture.Key)))
						{
							g.DrawImage(image, x + picture.Value.getX(), top + picture.Value.getY(), picture.Value.getWidth(), picture.Value.getHeight());
						}
					}
				}
				finally { g.Dispose(); }
			}
			catch (System.Exception e)
			{
				throw new DocumentException("The template could not be placed: " + e.Message, e);
			}
		}
	}

	public class PdfTemplate : java.lang.Object
	{
		internal readonly float width, height;
		internal readonly List<KeyValuePair<byte[], java.awt.geom.Rectangle2D>> pictures = new List<KeyValuePair<byte[], java.awt.geom.Rectangle2D>>();
		internal PdfTemplate(float width, float height) { this.width = width; this.height = height; }

		/// <summary>
		/// Width, height and the font mapper are ignored and only pictures passed to drawPicture
		/// are kept, unlike iText, whose Graphics2D turns all Java2D drawing into PDF content.
		/// </summary>
		public virtual java.awt.Graphics2D createGraphics(float width, float height, DefaultFontMapper fontMapper) { return new TemplateGraphics(this); }

		/// <summary>Holds what is drawn until dispose puts it into the template.</summary>
		private sealed class TemplateGraphics : java.awt.Graphics2D
		{
			private readonly PdfTemplate template;
			private readonly List<KeyValuePair<byte[], java.awt.geom.Rectangle2D>> drawn = new List<KeyValuePair<byte[], java.awt.geom.Rectangle2D>>();
			internal TemplateGraphics(PdfTemplate template) { this.template = template; }
			internal override void drawPicture(byte[] png, java.awt.geom.Rectangle2D area) { drawn.Add(new KeyValuePair<byte[], java.awt.geom.Rectangle2D>(png, area)); }
			public override void dispose() { template.pictures.AddRange(drawn); drawn.Clear(); }
		}
	}

	public class DefaultFontMapper : java.lang.Object { }
}
