// Stand-in for com.lowagie.text's Document, Rectangle and DocumentException: a one-page document
// that a PdfWriter writes when it is closed.
namespace com.lowagie.text
{
	public class Rectangle : java.lang.Object
	{
		internal readonly float width, height;
		public Rectangle(float urx, float ury) { width = urx; height = ury; }
	}

	public class Document : java.lang.Object
	{
		internal readonly Rectangle pageSize;
		internal pdf.PdfWriter writer;
		public Document(Rectangle pageSize) { this.pageSize = pageSize; }
		public virtual void open() { writer?.open(); }
		public virtual void close() { writer?.close(); writer = null; }
	}

	public class DocumentException : java.lang.Exception
	{
		public DocumentException(string message, System.Exception cause) : base(message, cause) { }
	}
}
