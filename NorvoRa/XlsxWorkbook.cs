/*
 * Reads an xlsx package into memory as named worksheets of rows whose cells map upper-case
 * references to text. ReadFromFile opens the zip and reads workbook.xml for sheet names and
 * relationship ids. It resolves those ids to part paths through workbook.xml.rels, loads the
 * shared string table, then parses each sheet part with ReadWorksheet. The Read methods share one
 * forward-only XmlReader pattern, and each leaves the reader just past the element it consumed, so
 * the calling loop can continue without its own Skip. String cells are resolved against the shared
 * strings and have _xHHHH_ escapes turned back into characters.
 */
using System;
using System.IO;
using System.Xml;
using System.Text.RegularExpressions;
using System.Globalization;
using _3S.CoDeSys.Compression.Zip;
using _3S.CoDeSys.Utilities;

namespace NorvoRa
{
	#region XlsxWorkbook (root elementunit)
	/// <summary>
	/// Class representing an xlsx workbook (resp. workbook.xml).
	/// </summary>
	internal class XlsxWorkbook
	{
		#region constant zipentry file paths
		/// <summary>
		/// Part names inside the zip package; sheet targets from the relationships part are joined
		/// onto the xl/ folder name.
		/// </summary>
		private const string ZIPENTRY_XLFOLDER_NAME = "xl/";
		private const string ZIPENTRY_WORKBOOK_NAME = ZIPENTRY_XLFOLDER_NAME + "workbook.xml";
		private const string ZIPENTRY_WORKBOOKRELS_NAME = ZIPENTRY_XLFOLDER_NAME + "_rels/workbook.xml.rels";
		private const string ZIPENTRY_SHAREDSTRINGS_NAME = ZIPENTRY_XLFOLDER_NAME + "sharedStrings.xml";
		#endregion

		#region constant elements and attribute names for the reader
		private const string ELEMENT_WORKBOOK_NAME = "workbook";
		private const string ELEMENT_SHEETS_NAME = "sheets";
		private const string ELEMENT_SHEET_NAME = "sheet";
		private const string ATTRIBUTE_WORKSHEETNAME_NAME = "name";
		/// <summary>
		/// GetAttribute matches this by qualified name, so the id is found only when the file
		/// writes it with the r prefix.
		/// </summary>
		private const string ATTRIBUTE_RELID_NAME = "r:id";

		private const string ELEMENT_RELATIONSHIPS_NAME = "Relationships";
		private const string ELEMENT_RELATIONSHIP_NAME = "Relationship";
		private const string ATTRIBUTE_ID_NAME = "Id";
		private const string ATTRIBUTE_TARGET_NAME = "Target";

		private const string ELEMENT_SHAREDSTRINGTABLE_NAME = "sst";
		private const string ELEMENT_STRINGITEM_NAME = "si";
		private const string ELEMENT_RICHTEXTRUN_NAME = "r";
		private const string ELEMENT_TEXT_NAME = "t";

		private const string ELEMENT_WORKSHEET_NAME = "worksheet";
		private const string ELEMENT_SHEETDATA_NAME = "sheetData";
		private const string ELEMENT_ROW_NAME = "row";
		private const string ATTRIBUTE_ROWINDEX_NAME = "r";
		private const string ELEMENT_CELL_NAME = "c";
		private const string ELEMENT_CELLVALUE_NAME = "v";
		private const string ELEMENT_RICHTEXTINLINE_NAME = "is";
		private const string ATTRIBUTE_REFERENCE_NAME = "r";
		private const string ATTRIBUTE_CELLDATATYPE_NAME = "t";
		/// <summary>
		/// Only cells of these three types get shared-string lookup and escape decoding; cells of
		/// other types keep their raw text.
		/// </summary>
		private const string CELLDATATYPE_INLINESTRING_VALUE = "inlineStr";
		private const string CELLDATATYPE_SHAREDSTRING_VALUE = "s";
		private const string CELLDATATYPE_STRING_VALUE = "str";
		#endregion

		private LDictionary<string, string> _workbookRelationships = new LDictionary<string, string>();	// key: relid, value: filepath
		private LList<string> _sharedStrings;															// position is root of string index
		/// <summary>
		/// Matches _xHHHH_ escapes with exactly four upper-case hex digits; lower-case digits are
		/// left untouched.
		/// </summary>
		private static Regex sEscapeCharsRegExpr = new Regex("_x([0-9A-F]{4,4})_");

		/// <summary>
		/// Filled by ReadFromFile in the order the workbook lists its sheets.
		/// </summary>
		private LList<XlsxWorksheet> _worksheets = new LList<XlsxWorksheet>();

		#region Properties
		internal LList<XlsxWorksheet> Worksheets
		{
			get { return _worksheets; }
		}
		#endregion

		internal void ReadFromFile(string xlsxFilePath)
		{
			// Resets earlier results; if workbook.xml is missing or lists no sheets, Worksheets
			// stays empty.
			_sharedStrings = null;
			_worksheets.Clear();
			using (AuthFileStream xlsxStream = new AuthFileStream(xlsxFilePath, FileMode.Open, FileAccess.Read))
			{
				ZipFile archive = new ZipFile(xlsxStream);
				ZipEntry workbookEntry = archive.GetEntry(ZIPENTRY_WORKBOOK_NAME);
				if (workbookEntry != null)
				{
					// Each tuple is (sheet name, relationship id).
					LList<System.Tuple<string,string>> worksheetsDefinition = null;
					using (Stream fileStream = archive.GetInputStream(workbookEntry))
					{
						using (XmlReader xmlReader = XmlReader.Create(fileStream))
						{
							worksheetsDefinition = ReadWorkbook(xmlReader);
						}
					}
					if (worksheetsDefinition != null && worksheetsDefinition.Count > 0)
					{
						ZipEntry workbookRelationshipsEntry = archive.GetEntry(ZIPENTRY_WORKBOOKRELS_NAME);
						using (Stream fileStream = archive.GetInputStream(workbookRelationshipsEntry))
						{
							using (XmlReader xmlReader = XmlReader.Create(fileStream))
							{
								_workbookRelationships = ReadWorkbookRelationships(xmlReader);
							}
						}
						// Shared strings are loaded before any sheet because ReadWorksheet
						// resolves string indices against them; without this part, an empty list
						// makes every index fall back to its raw number.
						ZipEntry sharedStringsEntry = archive.GetEntry(ZIPENTRY_SHAREDSTRINGS_NAME);
						if (sharedStringsEntry != null)
						{
							using (Stream fileStream = archive.GetInputStream(sharedStringsEntry))
							{
								using (XmlReader xmlReader = XmlReader.Create(fileStream))
								{
									_sharedStrings = ReadSharedStrings(xmlReader);
								}
							}
						}
						else
							_sharedStrings = new LList<string>();
						// Sheets whose relationship id has no entry are skipped, so Worksheets may
						// hold fewer sheets than the workbook names.
						foreach (System.Tuple<string,string> definition in worksheetsDefinition)
						{
							if (_workbookRelationships.ContainsKey(definition.Item2))
							{
								// A Target of "worksheets/sheet1.xml" becomes the entry
								// "xl/worksheets/sheet1.xml".
								ZipEntry worksheetEntry = archive.GetEntry(ZIPENTRY_XLFOLDER_NAME + _workbookRelationships[definition.Item2]);
								using (Stream fileStream = archive.GetInputStream(worksheetEntry))
								{
									using (XmlReader xmlReader = XmlReader.Create(fileStream))
									{
										_worksheets.Add(ReadWorksheet(xmlReader, definition.Item1, _sharedStrings));
									}
								}
							}	
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the sheets' names and ids in document order, or an empty list when the root
		/// isn't workbook.
		/// </summary>
		private static LList<System.Tuple<string,string>> ReadWorkbook(XmlReader xmlReader)
		{
			LList<System.Tuple<string,string>> worksheetsDefinition = new LList<System.Tuple<string,string>>();

			// IsStartElement moves past the declaration and whitespace before testing the name.
			if (xmlReader.IsStartElement(ELEMENT_WORKBOOK_NAME))
			{
				if (!xmlReader.IsEmptyElement)
				{
					xmlReader.MoveToContent();
					// Steps inside the element. Each loop below handles a known child and
					// continues, stops after reading past the parent's end tag, and skips any
					// other node together with its whole subtree.
					xmlReader.Read();
					while (!xmlReader.EOF)
					{
						if (xmlReader.IsStartElement(ELEMENT_SHEETS_NAME))
						{
							if (!xmlReader.IsEmptyElement)
							{
								xmlReader.MoveToContent();
								xmlReader.Read();

								while (!xmlReader.EOF)
								{
									if (xmlReader.IsStartElement(ELEMENT_SHEET_NAME))
									{
										string worksheetName = xmlReader.GetAttribute(ATTRIBUTE_WORKSHEETNAME_NAME);
										string relationshipId = xmlReader.GetAttribute(ATTRIBUTE_RELID_NAME);
										worksheetsDefinition.Add(new System.Tuple<string,string>(worksheetName, relationshipId));

										// Skip moves past the sheet element and anything inside
										// it.
										xmlReader.Skip();
										continue;
									}

									if (xmlReader.NodeType == XmlNodeType.EndElement)
									{
										xmlReader.Read();
										break;
									}
									xmlReader.Skip();
								}
							}
							else
								xmlReader.Read();

							// The inner loop already consumed sheets, so the outer loop resumes at
							// the next sibling.
							continue;
						}

						if (xmlReader.NodeType == XmlNodeType.EndElement)
						{
							xmlReader.Read();
							break;
						}
						xmlReader.Skip();
					}
				}
				else
					xmlReader.Read();
			}

			return worksheetsDefinition;
		}

		/// <summary>
		/// Builds the map from relationship Id to Target path using the same loop pattern as
		/// ReadWorkbook.
		/// </summary>
		private static LDictionary<string, string> ReadWorkbookRelationships(XmlReader xmlReader)
		{
			LDictionary<string, string> workbookRelationships = new LDictionary<string, string>();

			if (xmlReader.IsStartElement(ELEMENT_RELATIONSHIPS_NAME))
			{
				if (!xmlReader.IsEmptyElement)
				{
					xmlReader.MoveToContent();
					xmlReader.Read();
					while (!xmlReader.EOF)
					{
						if (xmlReader.IsStartElement(ELEMENT_RELATIONSHIP_NAME))
						{
							string id = xmlReader.GetAttribute(ATTRIBUTE_ID_NAME);
							string target = xmlReader.GetAttribute(ATTRIBUTE_TARGET_NAME);
							// Add on a duplicate Id is left to LDictionary; this reader does
							// not guard against it.
							workbookRelationships.Add(id, target);

							xmlReader.Skip();
							continue;
						}

						if (xmlReader.NodeType == XmlNodeType.EndElement)
						{
							xmlReader.Read();
							break;
						}
						xmlReader.Skip();
					}
				}
				else
					xmlReader.Read();
			}	

			return workbookRelationships;
		}

		/// <summary>
		/// List position equals the index that shared-string cells store in their value, so items
		/// must be added in file order, including empty ones.
		/// </summary>
		private static LList<string> ReadSharedStrings(XmlReader xmlReader)
		{
			LList<string> sharedStrings = new LList<string>();

				if (xmlReader.IsStartElement(ELEMENT_SHAREDSTRINGTABLE_NAME))
				{
					if (!xmlReader.IsEmptyElement)
					{
						xmlReader.MoveToContent();
						xmlReader.Read();
						while (!xmlReader.EOF)
						{
							if (xmlReader.IsStartElement(ELEMENT_STRINGITEM_NAME))
							{
								string sharedString = ReadStringElement(xmlReader);
								sharedStrings.Add(sharedString);

								// ReadStringElement leaves the reader past the si end tag, so no
								// Skip is needed.
								continue;
							}

							if (xmlReader.NodeType == XmlNodeType.EndElement)
							{
								xmlReader.Read();
								break;
							}
							xmlReader.Skip();
						}
					}
					else
						xmlReader.Read();
				}

			return sharedStrings;
		}

		/// <summary>
		/// Collects rows from sheetData into XlsxRow objects, each mapping upper-case cell
		/// references to text, and returns them sorted by row index under the given sheet name.
		/// </summary>
		private static XlsxWorksheet ReadWorksheet(XmlReader xmlReader, string name, LList<string> sharedStrings)
		{
			LList<XlsxRow> rows = new LList<XlsxRow>();

			if (xmlReader.IsStartElement(ELEMENT_WORKSHEET_NAME))
			{
				if (!xmlReader.IsEmptyElement)
				{
					xmlReader.MoveToContent();
					xmlReader.Read();
					while (!xmlReader.EOF)
					{
						if (xmlReader.IsStartElement(ELEMENT_SHEETDATA_NAME))
						{
							if (!xmlReader.IsEmptyElement)
							{
								xmlReader.MoveToContent();
								xmlReader.Read();

								while (!xmlReader.EOF)
								{
									if (xmlReader.IsStartElement(ELEMENT_ROW_NAME))
									{
										uint rowIndex;
										// A missing or non-numeric r attribute continues from the
										// previous row: after a row with index 3 the next gets 4,
										// and a first such row gets 0.
										if (!uint.TryParse(xmlReader.GetAttribute(ATTRIBUTE_ROWINDEX_NAME), out rowIndex))
										{
											if (rows.Count == 0)
												rowIndex = 0;
											else
												rowIndex = rows[rows.Count - 1].Index + 1;
										}

										LDictionary<string, string> cells = new LDictionary<string, string>();
										
										if (!xmlReader.IsEmptyElement)
										{
											xmlReader.MoveToContent();
											xmlReader.Read();
											while (!xmlReader.EOF)
											{
												if (xmlReader.IsStartElement(ELEMENT_CELL_NAME))
												{
													// Empty c elements add no entry to the row.
													if (!xmlReader.IsEmptyElement)
													{
														// Keys are stored upper-case, so lookups need
														// references such as "B3" in upper case.
														string reference = xmlReader.GetAttribute(ATTRIBUTE_REFERENCE_NAME).ToUpperInvariant();
														string cellDatatype = xmlReader.GetAttribute(ATTRIBUTE_CELLDATATYPE_NAME);

														xmlReader.MoveToContent();
														xmlReader.Read();
														while (!xmlReader.EOF)
														{
															if (xmlReader.IsStartElement(ELEMENT_CELLVALUE_NAME)
																|| xmlReader.IsStartElement(ELEMENT_RICHTEXTINLINE_NAME))
															{
																string cellValue;
																// A v element is read as plain text, an is element
																// through ReadStringElement.
																if (xmlReader.IsStartElement(ELEMENT_CELLVALUE_NAME))
																	cellValue = xmlReader.ReadElementContentAsString();
																else
																	cellValue = ReadStringElement(xmlReader);

																if ((cellDatatype == CELLDATATYPE_SHAREDSTRING_VALUE || (cellDatatype == CELLDATATYPE_INLINESTRING_VALUE)
																	|| (cellDatatype == CELLDATATYPE_STRING_VALUE)))
																{
																	if (!string.IsNullOrEmpty(cellValue))
																	{
																		if (cellDatatype == CELLDATATYPE_SHAREDSTRING_VALUE)
																		{
																			int sharedStringIndex;
																			// Example: with five shared strings, "2" becomes the
																			// third string, while "7" or "-1" stays as written.
																			if (int.TryParse(cellValue, NumberStyles.Any, CultureInfo.InvariantCulture, out sharedStringIndex) && (sharedStringIndex >= 0) && (sharedStringIndex < sharedStrings.Count))
																				cellValue = sharedStrings[sharedStringIndex];
																		}
																		// Escapes are decoded only in text cells, after the
																		// shared-string lookup.
																		cellValue = sEscapeCharsRegExpr.Replace(cellValue, ReconvertEscapedChar);
																	}
																}
																// Cells of any other type keep their raw value text,
																// e.g. "3.5" for a number.
																cells.Add(reference, cellValue);
																// Both reads above end past the value element, so
																// the loop continues without Skip.
																continue;
															}

															if (xmlReader.NodeType == XmlNodeType.EndElement)
															{
																xmlReader.Read();
																break;
															}
															xmlReader.Skip();
														}
													}
													else
														xmlReader.Read();

													continue;
												}

												if (xmlReader.NodeType == XmlNodeType.EndElement)
												{
													xmlReader.Read();
													break;
												}
												xmlReader.Skip();
											}
										}
										else
											xmlReader.Read();

										// Every row element yields an XlsxRow, even one with no
										// cells.
										rows.Add(new XlsxRow(rowIndex, cells));
										continue;
									}

									if (xmlReader.NodeType == XmlNodeType.EndElement)
									{
										xmlReader.Read();
										break;
									}
									xmlReader.Skip();
								}
							}
							else
								xmlReader.Read();

							continue;
						}

						if (xmlReader.NodeType == XmlNodeType.EndElement)
						{
							xmlReader.Read();
							break;
						}
						xmlReader.Skip();
					}
				}
				else
					xmlReader.Read();
			}

			// Sorting puts rows given out of order, and indices inferred from them, into ascending
			// Index order.
			rows.Sort(delegate(XlsxRow x, XlsxRow y) { return x.Index.CompareTo(y.Index); });
			return new XlsxWorksheet(name, rows);
		}

		/// <summary>
		/// Helper method for <see cref="ReadSharedStrings"/> and <see cref="ReadWorksheet"/>.
		/// Reads a shared string multiline element consisting of several concatenated elements.
		/// </summary>
		private static string ReadStringElement(XmlReader xmlReader)
		{
			// Concatenates the t text directly under the element and inside each r run, in order:
			// an si holding runs "ab" and "c" yields "abc". Other children are skipped, and the
			// reader ends past the element.
			string stringText = string.Empty;
			if (!xmlReader.IsEmptyElement)
			{
				xmlReader.MoveToContent();
				xmlReader.Read();

				while (!xmlReader.EOF)
				{
					if (xmlReader.IsStartElement(ELEMENT_TEXT_NAME))
					{
						stringText += xmlReader.ReadElementContentAsString();
						continue;
					}
					else if (xmlReader.IsStartElement(ELEMENT_RICHTEXTRUN_NAME))
					{
						if (!xmlReader.IsEmptyElement)
						{
							xmlReader.MoveToContent();
							xmlReader.Read();
							while (!xmlReader.EOF)
							{
								if (xmlReader.IsStartElement(ELEMENT_TEXT_NAME))
								{
									stringText += xmlReader.ReadElementContentAsString();
									continue;
								}

								if (xmlReader.NodeType == XmlNodeType.EndElement)
								{
									xmlReader.Read();
									break;
								}
								xmlReader.Skip();
							}
						}
						else
							xmlReader.Read();

						continue;
					}

					if (xmlReader.NodeType == XmlNodeType.EndElement)
					{
						xmlReader.Read();
						break;
					}
					xmlReader.Skip();
				}
			}
			else
				xmlReader.Read();

			return stringText;
		}

		/// <summary>
		/// Regular expression evaluater
		/// </summary>
		private static string ReconvertEscapedChar(Match m)
		{
			// Example: "_x0041_" trims to "0041", which parses to 0x41 and, on a little-endian
			// machine, decodes as UTF-16 bytes to "A".
			string utf16Value = m.Value.TrimStart(new char[] { '_' }).TrimStart(new char[] { 'x' }).TrimEnd(new char[] { '_' });
			try
			{
				return System.Text.Encoding.Unicode.GetString(BitConverter.GetBytes(ushort.Parse(utf16Value, NumberStyles.HexNumber)));
			}
			catch
			{
				// If conversion throws, the escape stays as matched.
				return m.Value;
			}
		}
	}
	#endregion

	#region XlsxRow
	/// <summary>
	/// One worksheet row: its index as read or inferred, and its cells keyed by upper-case
	/// reference.
	/// </summary>
	internal class XlsxRow
	{
		private uint _index;
		/// <summary>
		/// The constructor replaces this empty dictionary with the one it receives.
		/// </summary>
		private LDictionary<string, string> _cells = new LDictionary<string,string>();
		
		#region Ctor
		internal XlsxRow(uint index, LDictionary<string, string> cells)
		{
			_index = index;
			_cells = cells;
		}
		#endregion

		#region Properties
		internal uint Index
		{
			get { return _index; }
		}

		internal LDictionary<string, string> Cells
		{
			get { return _cells; }
		}
		#endregion
	}
	#endregion
}
