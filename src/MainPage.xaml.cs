/*
 * Turns the XML file named on the command line into HTML and shows it in the embedded browser. The
 * constructor loads the document and accepts only a known Finvoice-family root, or a
 * camt.053.001.02 "Document". It picks an XSL sheet from the folder of the XML file and writes the
 * transform result to a temp .html file, whose path goes into App.mDeleteTmpFilePath for App_Exit
 * to delete. It copies linked CSS into the temp folder, then navigates. The Navigating handler
 * hands non-file links to the shell, and LoadCompleted strips anchor targets and sets the window
 * title.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Xml;
using System.Xml.Xsl;
using mshtml;

namespace FinvoiceXML
{
	/// <summary>
	/// MainPage.xaml
	/// </summary>
	public partial class MainPage : Page
	{
		/// <summary>
		/// Assigned only in the constructor, and only when at least one command-line argument
		/// exists.
		/// </summary>
		private readonly string mFilePath;

		public MainPage()
		{
			try
			{
				InitializeComponent();

				String[] args = Environment.GetCommandLineArgs();
				if (args.Length > 1)
				{
					mFilePath = args[1];
					// An unquoted path containing spaces arrives split, so arguments 1 onward are
					// rejoined with single spaces; for example "C:\My" and "Invoice.xml" become
					// "C:\My Invoice.xml".
					if (args.Length > 2 && mFilePath[0] != '"')
					{
						mFilePath = String.Join(" ", args, 1, args.Length - 1);
					}

                    // Ends with a separator so the relative XSL and CSS names below can be
                    // appended by plain concatenation.
                    String folderPath = Path.GetDirectoryName(Path.GetFullPath(mFilePath)) + Path.DirectorySeparatorChar;
					XmlReader myXMLReader;
					XmlDocument doc = new XmlDocument();
					using (myXMLReader = XmlReader.Create(mFilePath))
					{
						doc.Load(myXMLReader);
					}

                    // Tunnista, milleinen tiedosto on kyseessä.
                    String[] knownRootElements = new[] { "Finvoice", "FinvoiceReceipt", "Finvoiceack", "FinvoiceReceiverInfo", "FinvoiceSenderInfo", "RIACK" };
                    XmlElement rootElement = doc.DocumentElement;
                    bool foundKnown = false;
                    foreach (String item in knownRootElements)
                    {
                        // The camt.053 test does not depend on item, so such a root is accepted on
                        // the first pass.
                        if (rootElement.LocalName == item || rootElement.LocalName == "Document" && rootElement.NamespaceURI.Contains("camt.053.001.02"))
                        {
                            foundKnown = true;
                            break;
                        }
                    }
                    if (!foundKnown)
                    {
                        MessageBox.Show("Tämä ohjelma on tarkoitettu vain Finvoice -aineistojen (XML) katseluun.\r\n\r\nDetta program är endast för att visa Finvoice-filer (XML).\r\n\r\nThis program is for viewing Finvoice materials (XML) only.");
                        return;
                    }

                    // Oletustyyli (vanha Finvoice).
                    String xslPath = "Finvoice.xsl";

                    // Jos on jokin erikoistyyli otsikkoriviltä, kuten camt053.xsl, käytetään sitä.
                    XmlProcessingInstruction processingInstruction = doc.SelectSingleNode("processing-instruction('xml-stylesheet')") as XmlProcessingInstruction;
                    if (processingInstruction != null)
                    {
                        // Captures the quoted href ending in .xsl, so href="camt053.xsl" yields
                        // camt053.xsl; it is resolved against folderPath, not the working
                        // directory.
                        System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex(@".*href\s*=\s*\""(.+\.xsl)\""");
                        System.Text.RegularExpressions.Match match = rx.Match(processingInstruction.Value);
                        if (match.Success)
                        {
                            xslPath = match.Groups[1].Value;
                        }
                    }

					// Cast the "FinvoiceXML.App" (app.xaml) as App class.
					App myApp = Application.Current as App;
					// Build path to tmp file.
					String tmpPath = Path.GetTempFileName();
					// Set filepath to deletable.
					myApp.mDeleteTmpFilePath = tmpPath;

					// Create tmp file. It need to be renamed, because IE11 does not accept HTML without html-extension.
					string newTempPath = tmpPath + ".html";
					File.Move(tmpPath, newTempPath);
					// Set new filepath to app as deletable.
					myApp.mDeleteTmpFilePath = newTempPath;

                    XmlDocument xslt = new XmlDocument();
                    using (myXMLReader = XmlReader.Create(folderPath + xslPath))
                    {
                        xslt.Load(myXMLReader);
                    }
                    XslCompiledTransform xslCompiledTransform = new XslCompiledTransform();
                    xslCompiledTransform.Load(xslt);
                    // The writer takes the stylesheet's own xsl:output settings, so the output
                    // method and encoding follow the XSL.
                    using (XmlWriter myXmlWriter = XmlWriter.Create(newTempPath, xslCompiledTransform.OutputSettings))
                    {
                        xslCompiledTransform.Transform(doc, myXmlWriter);
                    }

                    // Etsi ja kopioi tarvittaessa tyylitiedosto temp-kansioon, koska läpiklikkauslink ei toimi tyylitiedostossa.
                    try
                    {
                        String tempFolder = Path.GetTempPath();
                        // Scans the XSL, not the output, for link elements with rel="stylesheet".
                        // The HTML lives in the temp folder, so each relative href is copied
                        // there, overwriting any earlier copy. Errors are swallowed so the invoice
                        // still displays without its CSS.
                        XmlNodeList xmlNodeList = xslt.GetElementsByTagName("link");
                        for (int i = 0; i < xmlNodeList.Count; i++)
                        {
                            XmlAttributeCollection xmlAttributeCollection = xmlNodeList[i].Attributes;
                            if (xmlAttributeCollection != null)
                            {
                                XmlAttribute relAttribute = xmlAttributeCollection["rel"];
                                if (relAttribute != null && relAttribute.Value == "stylesheet")
                                {
                                    XmlAttribute hrefAttribute = xmlAttributeCollection["href"];
                                    if (hrefAttribute != null && hrefAttribute.Value != null && hrefAttribute.Value != String.Empty)
                                    {
                                        String sourceCssPath = folderPath + hrefAttribute.Value;
                                        String targetCssPath = tempFolder + hrefAttribute.Value;
                                        // An href such as "..\x.css" that resolves outside either
                                        // folder is skipped.
                                        if (IsInsideFolder(folderPath, sourceCssPath) && IsInsideFolder(tempFolder, targetCssPath))
                                        {
                                            File.Copy(sourceCssPath, targetCssPath, true);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Ei kaappauksia.
                    }

                    // Navigation happens only after the HTML and CSS are written, so the page
                    // loads with its stylesheet present.
                    FinvoiceBrowser.Navigate(new Uri("file:///" + newTempPath));
				}
            }
			catch (Exception ex)
			{
				// Any failure shows the full exception text, and the page stays empty.
				MessageBox.Show(ex.ToString());
			}
		}


		/// <summary>
		/// Both paths are made absolute before comparing, and a trailing separator is added so
		/// "C:\Temp" does not match "C:\Temp2\a.css". The comparison ignores case.
		/// </summary>
		private static bool IsInsideFolder(String folder, String candidatePath)
		{
			String baseFull = Path.GetFullPath(folder);
			if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				baseFull += Path.DirectorySeparatorChar;
			}
			return Path.GetFullPath(candidatePath).StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Navigation to any URI whose text does not start with "file" is cancelled and passed to
		/// Process.Start, which opens it with the system's default handler.
		/// </summary>
		private void FinvoiceBrowser_Navigating(object sender, NavigatingCancelEventArgs e)
		{
            if (e != null && e.Uri != null)
                if (!e.Uri.ToString().StartsWith("file"))
				{
					// Estetään navigointi, jos URI ei ala sanalla "file" ja avataan selaimessa.
					e.Cancel = true;
					Process.Start(e.Uri.ToString());
				}
		}

		/// <summary>
		/// Removes the target attribute from every anchor, so that clicks navigate within the
		/// control and pass through FinvoiceBrowser_Navigating. It then titles the hosting
		/// MainWindow with the file name.
		/// </summary>
		private void FinvoiceBrowser_LoadCompleted(object sender, NavigationEventArgs e)
		{
			try
            {
				// muokataan a href -linkkien target-attribuutti pois ("_blank")

				HTMLDocument htmlDocument = (HTMLDocument)FinvoiceBrowser.Document;
				IHTMLElementCollection anchorElements = htmlDocument.getElementsByTagName("a");
				if(anchorElements.length > 0)
                {
					foreach(object anchorElement in anchorElements)
                    {
						((DispHTMLAnchorElement)anchorElement).removeAttribute("target");
                    }
                }

				if (mFilePath.Length > 0)
				{
					MainWindow mainWindow = (MainWindow)this.Parent;
					mainWindow.Title = Path.GetFileName(mFilePath);
				}
			}
			catch(Exception ex)
            {
				MessageBox.Show(ex.ToString());
            }
		}
	}
}
