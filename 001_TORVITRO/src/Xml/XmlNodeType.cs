namespace TORVITRO.Xml
{
	/// <summary>
	/// Specifies the type of node.
	/// </summary>
    using System;
	/// <summary>
	/// The values match System.Xml.XmlNodeType one for one. parseXml casts the reader's node type
	/// straight into this enum, so they must stay equal. None (0) is the default type of
	/// placeholder nodes returned by lookups that found nothing.
	/// </summary>
	public enum XmlNodeType
	{
      /// <summary>
      /// An attribute (for example, id='123').
      /// </summary>
      Attribute = 2,
      /// <summary>
      /// A CDATA section (for example, &lt;![CDATA[my escaped text]]&gt;).
      /// </summary>
      CDATA = 4,
      /// <summary>
      /// A comment (for example, &lt;!--my comment--&gt;).
      /// </summary>
      Comment = 8,
      /// <summary>
      /// A document object that, as the root of the document tree, provides access to the entire XML document.
      /// </summary>
      Document = 9,
      /// <summary>
      /// A document fragment.
      /// </summary>
      DocumentFragment = 11,
      /// <summary>
      /// The document type declaration, indicated by the following tag (for example, &lt;!DOCTYPE...&gt;).
      /// </summary>
      DocumentType = 10,
      /// <summary>
      /// An element (for example, &lt;item&gt;).
      /// </summary>
      Element = 1,
      /// <summary>
      /// Returned when XmlReader gets to the end of the element.
      /// </summary>
      EndElement = 15,
      /// <summary>
      /// Returned when XmlReader gets to the end of the token scope.
      /// </summary>
      EndEntity = 16,
      /// <summary>
      /// A general parsed entity declaration.
      /// </summary>
      Entity = 6,
      /// <summary>
      /// A reference to an entity.
      /// </summary>
      EntityReference = 5,
      /// <summary>
      /// This is returned by the XmlNodeReader if you load it with an XmlDocument that has been changed (a node has been deleted).
      /// </summary>
      None = 0,
      /// <summary>
      /// A notation in the document type declaration (for example, &lt;!NOTATION...&gt;).
      /// </summary>
      Notation = 12,
      /// <summary>
      /// A processing instruction (for example, &lt;?pi test?&gt;).
      /// </summary>
      ProcessingInstruction = 7,
      /// <summary>
      /// White space maintaining space (of significant white space).
      /// </summary>
      SignificantWhitespace = 14,
      /// <summary>
      /// The text content of an element.
      /// </summary>
      Text = 3,
      /// <summary>
      /// White space between markup (in a mixed content model).
      /// </summary>
      Whitespace = 13,
      /// <summary>
      /// The XML declaration (for example, &lt;?xml version='1.0'?&gt;).
      /// </summary>
      XmlDeclaration = 17
    }
}
