/*
 * Builds a spreadsheet workbook's styles part in memory with the Open XML SDK and attaches it to
 * the WorkbookStylesPart it is given. It defines seven fonts, two fills, four borders, one base
 * style format, thirty-two cell formats and one named cell style, plus empty differential-format
 * and table-style lists and a slicer-style extension. The single method creates each leaf element,
 * appends it to its collection, then appends the collections to a Stylesheet in schema order and
 * sets that as the part's root. Entries refer to each other only by zero-based position, and a
 * cell's style index picks a cell format by its position too. Inserting, removing or reordering an
 * entry therefore shifts every later index and silently restyles whatever pointed past it.
 */
namespace GeneratedCode {
    
    
    /// <summary>
    ///Represents the Open XML document for a Microsoft Excel workbook.
    ///</summary>
    public partial class GeneratedClass {
        
        /// <summary>
        /// Every call builds a new element tree from scratch, so nothing is shared between calls.
        /// The parameter is not dereferenced until the final assignment; a null part throws there,
        /// after all the styles have been built. The method does no reading or merging: whatever
        /// stylesheet the part had before is simply replaced by this one.
        /// </summary>
        private void GenerateWorkbookStylesPart1Content(DocumentFormat.OpenXml.Packaging.WorkbookStylesPart workbookStylesPart1) {
            // The Ignorable list names the x14ac prefix so that a consumer that does not
            // understand that namespace may skip its attributes instead of rejecting the file. The
            // only x14ac attribute set here is KnownFonts on the Fonts collection.
            DocumentFormat.OpenXml.Spreadsheet.Stylesheet stylesheet1 = new DocumentFormat.OpenXml.Spreadsheet.Stylesheet() { MCAttributes = new DocumentFormat.OpenXml.MarkupCompatibilityAttributes() { Ignorable = "x14ac" } };
            stylesheet1.AddNamespaceDeclaration("mc", "http://schemas.openxmlformats.org/markup-compatibility/2006");
            // The mc and x14ac declarations have to sit on the root because the Ignorable value
            // refers to the x14ac prefix by name; if the prefix were not declared in scope, the
            // Ignorable attribute would point at an unbound prefix and the x14ac attribute below
            // would have nowhere to live.
            stylesheet1.AddNamespaceDeclaration("x14ac", "http://schemas.microsoft.com/office/spreadsheetml/2009/9/ac");
            
            // Count is an ordinary attribute that Append does not update, so it is kept equal by
            // hand to the seven Font children appended below; adding or removing a font means
            // changing this number as well. KnownFonts is the x14ac attribute covered by the
            // Ignorable list on the root.
            DocumentFormat.OpenXml.Spreadsheet.Fonts fonts1 = new DocumentFormat.OpenXml.Spreadsheet.Fonts() { Count = ((uint)(7U)), KnownFonts = true };
            
            // Font index 0: Calibri 11 with family number 2. This is the font that the single base
            // style format and cell format 0 point to, so it is what any cell with no explicit
            // style shows. All seven fonts share theme color 1 and charset 204, so only size,
            // name, family and bold or underline tell them apart.
            DocumentFormat.OpenXml.Spreadsheet.Font font1 = new DocumentFormat.OpenXml.Spreadsheet.Font();
            DocumentFormat.OpenXml.Spreadsheet.FontSize fontSize1 = new DocumentFormat.OpenXml.Spreadsheet.FontSize() { Val = 11D };
            DocumentFormat.OpenXml.Spreadsheet.Color color1 = new DocumentFormat.OpenXml.Spreadsheet.Color() { Theme = ((uint)(1U)) };
            DocumentFormat.OpenXml.Spreadsheet.FontName fontName1 = new DocumentFormat.OpenXml.Spreadsheet.FontName() { Val = "Calibri" };
            DocumentFormat.OpenXml.Spreadsheet.FontFamilyNumbering fontFamilyNumbering1 = new DocumentFormat.OpenXml.Spreadsheet.FontFamilyNumbering() { Val = 2 };
            DocumentFormat.OpenXml.Spreadsheet.FontCharSet fontCharSet1 = new DocumentFormat.OpenXml.Spreadsheet.FontCharSet() { Val = 204 };
            
            font1.Append(fontSize1);
            font1.Append(color1);
            font1.Append(fontName1);
            font1.Append(fontFamilyNumbering1);
            font1.Append(fontCharSet1);
            
            // Font index 1: Times New Roman at size 11 with family number 1. It is the font most
            // of the cell formats below use through FontId 1, including all the bordered and
            // number-formatted ones, so changing it restyles most of the workbook at once.
            DocumentFormat.OpenXml.Spreadsheet.Font font2 = new DocumentFormat.OpenXml.Spreadsheet.Font();
            DocumentFormat.OpenXml.Spreadsheet.FontSize fontSize2 = new DocumentFormat.OpenXml.Spreadsheet.FontSize() { Val = 11D };
            DocumentFormat.OpenXml.Spreadsheet.Color color2 = new DocumentFormat.OpenXml.Spreadsheet.Color() { Theme = ((uint)(1U)) };
            DocumentFormat.OpenXml.Spreadsheet.FontName fontName2 = new DocumentFormat.OpenXml.Spreadsheet.FontName() { Val = "Times New Roman" };
            DocumentFormat.OpenXml.Spreadsheet.FontFamilyNumbering fontFamilyNumbering2 = new DocumentFormat.OpenXml.Spreadsheet.FontFamilyNumbering() { Val = 1 };
            DocumentFormat.OpenXml.Spreadsheet.FontCharSet fontCharSet2 = new DocumentFormat.OpenXml.Spreadsheet.FontCharSet() { Val = 204 };
            
            font2.Append(fontSize2);
            font2.Append(color2);
            font2.Append(fontName2);
            font2.Append(fontFamilyNumbering2);
            font2.Append(fontCharSet2);
            
            // Font index 2: bold Times New Roman 18. Bold is an empty element; its presence alone
            // turns bold on. Only cell format 3 (centered) refers to FontId 2.
            DocumentFormat.OpenXml.Spreadsheet.Font font3 = new DocumentFormat.OpenXml.Spreadsheet.Font();
            DocumentFormat.OpenXml.Spreadsheet.Bold bold1 = new DocumentFormat.OpenXml.Spreadsheet.Bold();
            DocumentFormat.OpenXml.Spreadsheet.FontSize fontSize3 = new DocumentFormat.OpenXml.Spreadsheet.FontSize() { Val = 18D };
            DocumentFormat.OpenXml.Spreadsheet.Color color3 = new DocumentFormat.OpenXml.Spreadsheet.Color() { Theme = ((uint)(1U)) };
            DocumentFormat.OpenXml.Spreadsheet.FontName fontName3 = new DocumentFormat.OpenXml.Spreadsheet.FontName() { Val = "Times New Roman" };
            DocumentFormat.OpenXml.Spreadsheet.FontFamilyNumbering fontFamilyNumbering3 = new DocumentFormat.OpenXml.Spreadsheet.FontFamilyNumbering() { Val = 1 };
            DocumentFormat.OpenXml.Spreadsheet.FontCharSet fontCharSet3 = new DocumentFormat.OpenXml.Spreadsheet.FontCharSet() { Val = 204 };
            
            font3.Append(bold1);
            font3.Append(fontSize3);
            font3.Append(color3);
            font3.Append(fontName3);
            font3.Append(fontFamilyNumbering3);
            font3.Append(fontCharSet3);
            
            // Font index 3: Times New Roman 16, not bold and not underlined. Only cell format 4
            // (left aligned) refers to it.
            DocumentFormat.OpenXml.Spreadsheet.Font font4 = new DocumentFormat.OpenXml.Spreadsheet.Font();
            DocumentFormat.OpenXml.Spreadsheet.FontSize fontSize4 = new DocumentFormat.OpenXml.Spreadsheet.FontSize() { Val = 16D };
            DocumentFormat.OpenXml.Spreadsheet.Color color4 = new DocumentFormat.OpenXml.Spreadsheet.Color() { Theme = ((uint)(1U)) };
            DocumentFormat.OpenXml.Spreadsheet.FontName fontName4 = new DocumentFormat.OpenXml.Spreadsheet.FontName() { Val = "Times New Roman" };
            DocumentFormat.OpenXml.Spreadsheet.FontFamilyNumbering fontFamilyNumbering4 = new DocumentFormat.OpenXml.Spreadsheet.FontFamilyNumbering() { Val = 1 };
            DocumentFormat.OpenXml.Spreadsheet.FontCharSet fontCharSet4 = new DocumentFormat.OpenXml.Spreadsheet.FontCharSet() { Val = 204 };
            
            font4.Append(fontSize4);
            font4.Append(color4);
            font4.Append(fontName4);
            font4.Append(fontFamilyNumbering4);
            font4.Append(fontCharSet4);
            
            // Font index 4: underlined Times New Roman 16. An Underline element with no Val takes
            // the standard default of a single underline. Cell formats 5 and 6 use this font with
            // left alignment and wrapping.
            DocumentFormat.OpenXml.Spreadsheet.Font font5 = new DocumentFormat.OpenXml.Spreadsheet.Font();
            DocumentFormat.OpenXml.Spreadsheet.Underline underline1 = new DocumentFormat.OpenXml.Spreadsheet.Underline();
            DocumentFormat.OpenXml.Spreadsheet.FontSize fontSize5 = new DocumentFormat.OpenXml.Spreadsheet.FontSize() { Val = 16D };
            DocumentFormat.OpenXml.Spreadsheet.Color color5 = new DocumentFormat.OpenXml.Spreadsheet.Color() { Theme = ((uint)(1U)) };
            DocumentFormat.OpenXml.Spreadsheet.FontName fontName5 = new DocumentFormat.OpenXml.Spreadsheet.FontName() { Val = "Times New Roman" };
            DocumentFormat.OpenXml.Spreadsheet.FontFamilyNumbering fontFamilyNumbering5 = new DocumentFormat.OpenXml.Spreadsheet.FontFamilyNumbering() { Val = 1 };
            DocumentFormat.OpenXml.Spreadsheet.FontCharSet fontCharSet5 = new DocumentFormat.OpenXml.Spreadsheet.FontCharSet() { Val = 204 };
            
            font5.Append(underline1);
            font5.Append(fontSize5);
            font5.Append(color5);
            font5.Append(fontName5);
            font5.Append(fontFamilyNumbering5);
            font5.Append(fontCharSet5);
            
            // Font index 5: Times New Roman 18 without bold, which makes it differ from font 2
            // only in that one element; cell formats 7 and 8 refer to it.
            DocumentFormat.OpenXml.Spreadsheet.Font font6 = new DocumentFormat.OpenXml.Spreadsheet.Font();
            DocumentFormat.OpenXml.Spreadsheet.FontSize fontSize6 = new DocumentFormat.OpenXml.Spreadsheet.FontSize() { Val = 18D };
            DocumentFormat.OpenXml.Spreadsheet.Color color6 = new DocumentFormat.OpenXml.Spreadsheet.Color() { Theme = ((uint)(1U)) };
            DocumentFormat.OpenXml.Spreadsheet.FontName fontName6 = new DocumentFormat.OpenXml.Spreadsheet.FontName() { Val = "Times New Roman" };
            DocumentFormat.OpenXml.Spreadsheet.FontFamilyNumbering fontFamilyNumbering6 = new DocumentFormat.OpenXml.Spreadsheet.FontFamilyNumbering() { Val = 1 };
            DocumentFormat.OpenXml.Spreadsheet.FontCharSet fontCharSet6 = new DocumentFormat.OpenXml.Spreadsheet.FontCharSet() { Val = 204 };
            
            font6.Append(fontSize6);
            font6.Append(color6);
            font6.Append(fontName6);
            font6.Append(fontFamilyNumbering6);
            font6.Append(fontCharSet6);
            
            // Font index 6: Times New Roman 14. Cell formats 22 through 29 all use FontId 6, in
            // combination with the various border and alignment choices.
            DocumentFormat.OpenXml.Spreadsheet.Font font7 = new DocumentFormat.OpenXml.Spreadsheet.Font();
            DocumentFormat.OpenXml.Spreadsheet.FontSize fontSize7 = new DocumentFormat.OpenXml.Spreadsheet.FontSize() { Val = 14D };
            DocumentFormat.OpenXml.Spreadsheet.Color color7 = new DocumentFormat.OpenXml.Spreadsheet.Color() { Theme = ((uint)(1U)) };
            DocumentFormat.OpenXml.Spreadsheet.FontName fontName7 = new DocumentFormat.OpenXml.Spreadsheet.FontName() { Val = "Times New Roman" };
            DocumentFormat.OpenXml.Spreadsheet.FontFamilyNumbering fontFamilyNumbering7 = new DocumentFormat.OpenXml.Spreadsheet.FontFamilyNumbering() { Val = 1 };
            DocumentFormat.OpenXml.Spreadsheet.FontCharSet fontCharSet7 = new DocumentFormat.OpenXml.Spreadsheet.FontCharSet() { Val = 204 };
            
            font7.Append(fontSize7);
            font7.Append(color7);
            font7.Append(fontName7);
            font7.Append(fontFamilyNumbering7);
            font7.Append(fontCharSet7);
            
            // Append order fixes the font indices: font1 becomes index 0 and font7 index 6, so
            // each fontN is referred to as FontId N-1. Reordering these lines changes which font
            // every cell format gets without any error.
            fonts1.Append(font1);
            fonts1.Append(font2);
            fonts1.Append(font3);
            fonts1.Append(font4);
            fonts1.Append(font5);
            fonts1.Append(font6);
            fonts1.Append(font7);
            
            // The two fills appended here are the pair the spreadsheet format reserves at
            // positions 0 and 1 (no pattern, then gray125); spreadsheet applications expect them
            // there. Every cell format below uses FillId 0, so no cell in this stylesheet gets a
            // visible fill.
            DocumentFormat.OpenXml.Spreadsheet.Fills fills1 = new DocumentFormat.OpenXml.Spreadsheet.Fills() { Count = ((uint)(2U)) };
            
            DocumentFormat.OpenXml.Spreadsheet.Fill fill1 = new DocumentFormat.OpenXml.Spreadsheet.Fill();
            // PatternValues.None with no colors gives fill index 0, the empty background that the
            // base style format uses.
            DocumentFormat.OpenXml.Spreadsheet.PatternFill patternFill1 = new DocumentFormat.OpenXml.Spreadsheet.PatternFill() { PatternType = DocumentFormat.OpenXml.Spreadsheet.PatternValues.None };
            
            fill1.Append(patternFill1);
            
            DocumentFormat.OpenXml.Spreadsheet.Fill fill2 = new DocumentFormat.OpenXml.Spreadsheet.Fill();
            // Gray125 at index 1 completes the reserved pair; no cell format here refers to it.
            DocumentFormat.OpenXml.Spreadsheet.PatternFill patternFill2 = new DocumentFormat.OpenXml.Spreadsheet.PatternFill() { PatternType = DocumentFormat.OpenXml.Spreadsheet.PatternValues.Gray125 };
            
            fill2.Append(patternFill2);
            
            fills1.Append(fill1);
            fills1.Append(fill2);
            
            // Four borders, again indexed by append order: 0 has no lines, 1 has thin lines on all
            // four sides, 2 has only a thin top line, and 3 has only a thin bottom line. Count is
            // kept at 4 by hand.
            DocumentFormat.OpenXml.Spreadsheet.Borders borders1 = new DocumentFormat.OpenXml.Spreadsheet.Borders() { Count = ((uint)(4U)) };
            
            // Border index 0: all five sides are present but carry no Style attribute, which means
            // no line is drawn on any side. This is the border the base style format and most cell
            // formats use.
            DocumentFormat.OpenXml.Spreadsheet.Border border1 = new DocumentFormat.OpenXml.Spreadsheet.Border();
            DocumentFormat.OpenXml.Spreadsheet.LeftBorder leftBorder1 = new DocumentFormat.OpenXml.Spreadsheet.LeftBorder();
            DocumentFormat.OpenXml.Spreadsheet.RightBorder rightBorder1 = new DocumentFormat.OpenXml.Spreadsheet.RightBorder();
            DocumentFormat.OpenXml.Spreadsheet.TopBorder topBorder1 = new DocumentFormat.OpenXml.Spreadsheet.TopBorder();
            DocumentFormat.OpenXml.Spreadsheet.BottomBorder bottomBorder1 = new DocumentFormat.OpenXml.Spreadsheet.BottomBorder();
            DocumentFormat.OpenXml.Spreadsheet.DiagonalBorder diagonalBorder1 = new DocumentFormat.OpenXml.Spreadsheet.DiagonalBorder();
            
            // Border children follow the schema's fixed sequence of left, right, top, bottom,
            // diagonal; Append does not reorder, so a new side must be added in that position or
            // the part will not match the schema.
            border1.Append(leftBorder1);
            border1.Append(rightBorder1);
            border1.Append(topBorder1);
            border1.Append(bottomBorder1);
            border1.Append(diagonalBorder1);
            
            // Border index 1: a thin line on each of the four sides, each with its own Color child
            // set to indexed color 64. It is the boxed border used by the table-like cell formats
            // 9, 11 to 16, 30 and 31.
            DocumentFormat.OpenXml.Spreadsheet.Border border2 = new DocumentFormat.OpenXml.Spreadsheet.Border();
            
            DocumentFormat.OpenXml.Spreadsheet.LeftBorder leftBorder2 = new DocumentFormat.OpenXml.Spreadsheet.LeftBorder() { Style = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin };
            // Each side needs its own Color instance, because an element can have only one parent;
            // reusing color8 on another side would fail when it was appended a second time.
            DocumentFormat.OpenXml.Spreadsheet.Color color8 = new DocumentFormat.OpenXml.Spreadsheet.Color() { Indexed = ((uint)(64U)) };
            
            leftBorder2.Append(color8);
            
            DocumentFormat.OpenXml.Spreadsheet.RightBorder rightBorder2 = new DocumentFormat.OpenXml.Spreadsheet.RightBorder() { Style = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin };
            DocumentFormat.OpenXml.Spreadsheet.Color color9 = new DocumentFormat.OpenXml.Spreadsheet.Color() { Indexed = ((uint)(64U)) };
            
            rightBorder2.Append(color9);
            
            DocumentFormat.OpenXml.Spreadsheet.TopBorder topBorder2 = new DocumentFormat.OpenXml.Spreadsheet.TopBorder() { Style = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin };
            DocumentFormat.OpenXml.Spreadsheet.Color color10 = new DocumentFormat.OpenXml.Spreadsheet.Color() { Indexed = ((uint)(64U)) };
            
            topBorder2.Append(color10);
            
            DocumentFormat.OpenXml.Spreadsheet.BottomBorder bottomBorder2 = new DocumentFormat.OpenXml.Spreadsheet.BottomBorder() { Style = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin };
            DocumentFormat.OpenXml.Spreadsheet.Color color11 = new DocumentFormat.OpenXml.Spreadsheet.Color() { Indexed = ((uint)(64U)) };
            
            bottomBorder2.Append(color11);
            // The diagonal is left empty, so the box has no diagonal line.
            DocumentFormat.OpenXml.Spreadsheet.DiagonalBorder diagonalBorder2 = new DocumentFormat.OpenXml.Spreadsheet.DiagonalBorder();
            
            border2.Append(leftBorder2);
            border2.Append(rightBorder2);
            border2.Append(topBorder2);
            border2.Append(bottomBorder2);
            border2.Append(diagonalBorder2);
            
            // Border index 2: only the top side has a style and a color. The left, right, bottom
            // and diagonal elements are still appended empty to keep the full sequence. Cell
            // format 26 is the only one that uses it.
            DocumentFormat.OpenXml.Spreadsheet.Border border3 = new DocumentFormat.OpenXml.Spreadsheet.Border();
            DocumentFormat.OpenXml.Spreadsheet.LeftBorder leftBorder3 = new DocumentFormat.OpenXml.Spreadsheet.LeftBorder();
            DocumentFormat.OpenXml.Spreadsheet.RightBorder rightBorder3 = new DocumentFormat.OpenXml.Spreadsheet.RightBorder();
            
            DocumentFormat.OpenXml.Spreadsheet.TopBorder topBorder3 = new DocumentFormat.OpenXml.Spreadsheet.TopBorder() { Style = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin };
            DocumentFormat.OpenXml.Spreadsheet.Color color12 = new DocumentFormat.OpenXml.Spreadsheet.Color() { Indexed = ((uint)(64U)) };
            
            topBorder3.Append(color12);
            DocumentFormat.OpenXml.Spreadsheet.BottomBorder bottomBorder3 = new DocumentFormat.OpenXml.Spreadsheet.BottomBorder();
            DocumentFormat.OpenXml.Spreadsheet.DiagonalBorder diagonalBorder3 = new DocumentFormat.OpenXml.Spreadsheet.DiagonalBorder();
            
            border3.Append(leftBorder3);
            border3.Append(rightBorder3);
            border3.Append(topBorder3);
            border3.Append(bottomBorder3);
            border3.Append(diagonalBorder3);
            
            // Border index 3: only the bottom side has a thin line, which gives an underline-style
            // rule across the cell. Cell formats 25 and 29 use it.
            DocumentFormat.OpenXml.Spreadsheet.Border border4 = new DocumentFormat.OpenXml.Spreadsheet.Border();
            DocumentFormat.OpenXml.Spreadsheet.LeftBorder leftBorder4 = new DocumentFormat.OpenXml.Spreadsheet.LeftBorder();
            DocumentFormat.OpenXml.Spreadsheet.RightBorder rightBorder4 = new DocumentFormat.OpenXml.Spreadsheet.RightBorder();
            DocumentFormat.OpenXml.Spreadsheet.TopBorder topBorder4 = new DocumentFormat.OpenXml.Spreadsheet.TopBorder();
            
            DocumentFormat.OpenXml.Spreadsheet.BottomBorder bottomBorder4 = new DocumentFormat.OpenXml.Spreadsheet.BottomBorder() { Style = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin };
            DocumentFormat.OpenXml.Spreadsheet.Color color13 = new DocumentFormat.OpenXml.Spreadsheet.Color() { Indexed = ((uint)(64U)) };
            
            bottomBorder4.Append(color13);
            DocumentFormat.OpenXml.Spreadsheet.DiagonalBorder diagonalBorder4 = new DocumentFormat.OpenXml.Spreadsheet.DiagonalBorder();
            
            border4.Append(leftBorder4);
            border4.Append(rightBorder4);
            border4.Append(topBorder4);
            border4.Append(bottomBorder4);
            border4.Append(diagonalBorder4);
            
            // Appending in this order gives border1 through border4 the indices 0 to 3 that the
            // cell formats name in BorderId.
            borders1.Append(border1);
            borders1.Append(border2);
            borders1.Append(border3);
            borders1.Append(border4);
            
            // The base style formats hold a single entry at index 0 that points to number format
            // 0, font 0, fill 0 and border 0. Every cell format below names it through FormatId 0,
            // and the one named cell style points to it too.
            DocumentFormat.OpenXml.Spreadsheet.CellStyleFormats cellStyleFormats1 = new DocumentFormat.OpenXml.Spreadsheet.CellStyleFormats() { Count = ((uint)(1U)) };
            DocumentFormat.OpenXml.Spreadsheet.CellFormat cellFormat1 = new DocumentFormat.OpenXml.Spreadsheet.CellFormat() { NumberFormatId = ((uint)(0U)), FontId = ((uint)(0U)), FillId = ((uint)(0U)), BorderId = ((uint)(0U)) };
            
            cellStyleFormats1.Append(cellFormat1);
            
            // Count is set to 32 to match the thirty-two CellFormat objects appended below. Their
            // indices come from append order: cellFormatN lands at index N-2, so cellFormat2 is
            // index 0 and cellFormat33 is index 31. A cell whose style index is 13 therefore gets
            // cellFormat15.
            DocumentFormat.OpenXml.Spreadsheet.CellFormats cellFormats1 = new DocumentFormat.OpenXml.Spreadsheet.CellFormats() { Count = ((uint)(32U)) };
            // Index 0 copies the base style exactly and has no Apply flags, so cells without a
            // style index look like this: font 0, no fill, no border, general number format.
            DocumentFormat.OpenXml.Spreadsheet.CellFormat cellFormat2 = new DocumentFormat.OpenXml.Spreadsheet.CellFormat() { NumberFormatId = ((uint)(0U)), FontId = ((uint)(0U)), FillId = ((uint)(0U)), BorderId = ((uint)(0U)), FormatId = ((uint)(0U)) };
            // Index 1 sets ApplyFont so that font 1 is used instead of the base format's font 0.
            // It has no Alignment child, so text keeps the default alignment.
            DocumentFormat.OpenXml.Spreadsheet.CellFormat cellFormat3 = new DocumentFormat.OpenXml.Spreadsheet.CellFormat() { NumberFormatId = ((uint)(0U)), FontId = ((uint)(1U)), FillId = ((uint)(0U)), BorderId = ((uint)(0U)), FormatId = ((uint)(0U)), ApplyFont = true };
            
            // The Apply flags list which of the format's settings take effect. Here ApplyAlignment
            // goes with the Alignment child appended below it; index 2 is font 1 right-aligned,
            // and the Alignment element must be appended to this CellFormat before the format is
            // added to the collection.
            DocumentFormat.OpenXml.Spreadsheet.CellFormat cellFormat4 = new DocumentFormat.OpenXml.Spreadsheet.CellFormat() { NumberFormatId = ((uint)(0U)), FontId = ((uint)(1U)), FillId = ((uint)(0U)), BorderId = ((uint)(0U)), FormatId = ((uint)(0U)), ApplyFont = true, ApplyAlignment = true };
            DocumentFormat.OpenXml.Spreadsheet.Alignment alignment1 = new DocumentFormat.OpenXml.Spreadsheet.Alignment() { Horizontal = DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues.Right };
            
            cellFormat4.Append(alignment1);
            
            // Index 3 pairs bold 18-point font 2 with centered text, and index 4 below pairs
            // 16-point font 3 with left alignment; these are the only formats that use those two
            // fonts.
            DocumentFormat.OpenXml.Spreadsheet.CellFormat cellFormat5 = new DocumentFormat.OpenXml.Spreadsheet.CellFormat() { NumberFormatId = ((uint)(0U)), FontId = ((uint)(2U)), FillId = ((uint)(0U)), BorderId = ((uint)(0U)), FormatId = ((uint)(0U)), ApplyFont = true, ApplyAlignment = true };
            DocumentFormat.OpenXml.Spreadsheet.Alignment alignment2 = new DocumentFormat.OpenXml.Spreadsheet.Alignment() { Horizontal = DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues.Center };
            
            cellFormat5.Append(alignment2);
            
            DocumentFormat.OpenXml.Spreadsheet.CellFormat cellFormat6 = new DocumentFormat.OpenXml.Spreadsheet.CellFormat() { NumberFormatId = ((uint)(0U)), FontId = ((uint)(3U)), FillId = ((uint)(0U)), BorderId = ((uint)(0U)), FormatId = ((uint)(0U)), ApplyFont = true, ApplyAlignment = true };
            DocumentFormat.OpenXml.Spreadsheet.Alignment alignment3 = new DocumentFormat.OpenXml.Spreadsheet.Alignment() { Horizontal = DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues.Left };
            
            cellFormat6.Append(alignment3);
            
            // Index 5 uses the underlined font 4, left aligned with wrapping. It sets ApplyBorder
            // while BorderId is 0, the no-line border, so the only difference it has from index 6
            // is that flag.
            DocumentFormat.OpenXml.Spreadsheet.CellFormat cellFormat7 = new DocumentFormat.OpenXml.Spreadsheet.CellFormat() { NumberFormatId = ((uint)(0U)), FontId = ((uint)(4U)), FillId = ((uint)(0U)), BorderId = ((uint)(0U)), FormatId = ((uint)(0U)), ApplyFont = true, ApplyBorder = true, ApplyAlignment = true };
            DocumentFormat.OpenXml.Spreadsheet.Alignment alignment4 = new DocumentFormat.OpenXml.Spreadsheet.Alignment() { Horizontal = DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues.Left, WrapText = true };
            
            cellFormat7.Append(alignment4);
            
            DocumentFormat.OpenXml.Spreadsheet.CellFormat cellFormat8 = new DocumentFormat.OpenXml.Spreadsheet.CellFormat() { NumberFormatId = ((uint)(0U)), FontId = ((uint)(4U)), FillId = ((uint)(0U)), BorderId = ((uint)(0U)), FormatId = ((uint)(0U)), ApplyFont = true, ApplyAlignment = true };
            DocumentFormat.OpenXml.Spreadsheet.Alignment alignment5 = new DocumentFormat.OpenXml.Spreadsheet.Alignment() { Horizontal = DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues.Left, WrapText = true };
            
            cellFormat8.Append(alignment5);
            
            // Indexes 7 and 8 both use 18-point font 5; 7 centers the text, while 8 has no
            // Alignment child and keeps the default alignment.
            DocumentFormat.OpenXml.Spreadsheet.CellFormat cellFormat9 = new DocumentFormat.OpenXml.Spreadsheet.CellFormat() { NumberFormatId = ((uint)(0U)), FontId = ((uint)(5U)), FillId = ((uint)(0U)), BorderId = ((uint)(0U)), FormatId = ((uint)(0U)), ApplyFont = true, ApplyAlignment = true };
            DocumentFormat.OpenXml.Spreadsheet.Alignment alignment6 = new DocumentFormat.OpenXml.Spreadsheet.Alignment() { Horizontal = DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues.Center };
            
            cellFormat9.Append(alignment6);
            
            DocumentFormat.OpenXml.Spreadsheet.CellFormat cellFormat10 = new DocumentFormat.OpenXml.Spreadsheet.CellFormat() { NumberFormatId = ((uint)(0U)), FontId = ((uint)(5U)), FillId = ((uint)(0U)), BorderId = ((uint)(0U)), FormatId = ((uint)(0U)), ApplyFont = true };
            // Index 9: font 1 inside the thin box of border 1, centered horizontally, aligned to
            // the top and wrapped. Index 11 has exactly the same settings, so two positions give
            // the same look.
            DocumentFormat.OpenXml.Spreadsheet.CellFormat cellFormat11 = new DocumentFormat.OpenXml.Spreadsheet.CellFormat() { NumberFormatId = ((uint)(0U)), FontId = ((uint)(1U)), FillId = ((uint)(0U)), BorderId = ((uint)(1U)), FormatId = ((uint)(0U)), ApplyFont = true, ApplyBorder = true, ApplyAlignment = true };
            DocumentFormat.OpenXml.Spreadsheet.Alignment alignment7 = new DocumentFormat.OpenXml.Spreadsheet.Alignment() { Horizontal = DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues.Center, Vertical = DocumentFormat.OpenXml.Spreadsheet.VerticalAlignmentValues.Top, WrapText = true };
            
            cellFormat11.Append(alignment7);
            
            // Index 10 is centered both ways with wrapping but uses border 0, so no lines are
            // drawn; index 12 below has the same alignment inside border 1.
            DocumentFormat.OpenXml.Spreadsheet.CellFormat cellFormat12 = new DocumentFormat.OpenXml.Spreadsheet.CellFormat() { NumberFormatId = ((uint)(0U)), FontId = ((uint)(1U)), FillId = ((uint)(0U)), BorderId = ((uint)(0U)), FormatId = ((uint)(0U)), ApplyFont = true, ApplyAlignment = true };
            DocumentFormat.OpenXml.Spreadsheet.Alignment alignment8 = new DocumentFormat.OpenXml.Spreadsheet.Alignment() { Horizontal = DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues.Center, Vertical = DocumentFormat.OpenXml.Spreadsheet.VerticalAlignmentValues.Center, WrapText = true };
            
            cellFormat12.Append(alignment8);
            
            DocumentFormat.OpenXml.Spreadsheet.CellFormat cellFormat13 = new DocumentFormat.OpenXml.Spreadsheet.CellFormat() { NumberFormatId = ((uint)(0U)), FontId = ((uint)(1U)), FillId = ((uint)(0U)), BorderId = ((uint)(1U)), FormatId = ((uint)(0U)), ApplyFont = true, ApplyBorder = true, ApplyAlignment = true };
            DocumentFormat.OpenXml.Spreadsheet.Alignment alignment9 = new DocumentFormat.OpenXml.Spreadsheet.Alignment() { Horizontal = DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues.Center, Vertical = DocumentFormat.OpenXml.Spreadsheet.VerticalAlignmentValues.Top, WrapText = true };
            
            cellFormat13.Append(alignment9);
            
            DocumentFormat.OpenXml.Spreadsheet.CellFormat cellFormat14 = new DocumentFormat.OpenXml.Spreadsheet.CellFormat() { NumberFormatId = ((uint)(0U)), FontId = ((uint)(1U)), FillId = ((uint)(0U)), BorderId = ((uint)(1U)), FormatId = ((uint)(0U)), ApplyFont = true, ApplyBorder = true, ApplyAlignment = true };
            DocumentFormat.OpenXml.Spreadsheet.Alignment alignment10 = new DocumentFormat.OpenXml.Spreadsheet.Alignment() { Horizontal = DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues.Center, Vertical = DocumentFormat.OpenXml.Spreadsheet.VerticalAlignmentValues.Center, WrapText = true };
            
            cellFormat14.Append(alignment10);
            
            // Index 13 adds NumberFormatId 49, the built-in text format, so values are shown as
            // text as entered. It sits in the boxed border, right-aligned with wrapping. Indexes
            // 14 and 15 use the same format but centered and left-aligned.
            DocumentFormat.OpenXml.Spreadsheet.CellFormat cellFormat15 = new DocumentFormat.OpenXml.Spreadsheet.CellFormat() { NumberFormatId = ((uint)(49U)), FontId = ((uint)(1U)), FillId = ((uint)(0U)), BorderId = ((uint)(1U)), FormatId = ((uint)(0U)), ApplyNumberFormat = true, ApplyFont = true, ApplyBorder = true, ApplyAlignment = true };
            DocumentFormat.OpenXml.Spreadsheet.Alignment alignment11 = new DocumentFormat.OpenXml.Spreadsheet.Alignment() { Horizontal = DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues.Right, WrapText = true };
            
            cellFormat15.Append(alignment11);
            
            DocumentFormat.OpenXml.Spreadsheet.CellFormat cellFormat16 = new DocumentFormat.OpenXml.Spreadsheet.CellFormat() { NumberFormatId = ((uint)(49U)), FontId = ((uint)(1U)), FillId = ((uint)(0U)), BorderId = ((uint)(1U)), FormatId = ((uint)(0U)), ApplyNumberFormat = true, ApplyFont = true, ApplyBorder = true, ApplyAlignment = true };
            DocumentFormat.OpenXml.Spreadsheet.Alignment alignment12 = new DocumentFormat.OpenXml.Spreadsheet.Alignment() { Horizontal = DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues.Center, WrapText = true };
            
            cellFormat16.Append(alignment12);
            
            DocumentFormat.OpenXml.Spreadsheet.CellFormat cellFormat17 = new DocumentFormat.OpenXml.Spreadsheet.CellFormat() { NumberFormatId = ((uint)(49U)), FontId = ((uint)(1U)), FillId = ((uint)(0U)), BorderId = ((uint)(1U)), FormatId = ((uint)(0U)), ApplyNumberFormat = true, ApplyFont = true, ApplyBorder = true, ApplyAlignment = true };
            DocumentFormat.OpenXml.Spreadsheet.Alignment alignment13 = new DocumentFormat.OpenXml.Spreadsheet.Alignment() { Horizontal = DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues.Left, WrapText = true };
            
            cellFormat17.Append(alignment13);
            
            // Index 16 uses built-in number format 4 (thousands separator, two decimals),
            // right-aligned in the thin box.
            DocumentFormat.OpenXml.Spreadsheet.CellFormat cellFormat18 = new DocumentFormat.OpenXml.Spreadsheet.CellFormat() { NumberFormatId = ((uint)(4U)), FontId = ((uint)(1U)), FillId = ((uint)(0U)), BorderId = ((uint)(1U)), FormatId = ((uint)(0U)), ApplyNumberFormat = true, ApplyFont = true, ApplyBorder = true, ApplyAlignment = true };
            DocumentFormat.OpenXml.Spreadsheet.Alignment alignment14 = new DocumentFormat.OpenXml.Spreadsheet.Alignment() { Horizontal = DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues.Right, WrapText = true };
            
            cellFormat18.Append(alignment14);
            
            // Index 17 shows text format 49 centered both ways without any border, and index 18
            // below shows left-aligned, vertically centered wrapped text in font 1 with general
            // format.
            DocumentFormat.OpenXml.Spreadsheet.CellFormat cellFormat19 = new DocumentFormat.OpenXml.Spreadsheet.CellFormat() { NumberFormatId = ((uint)(49U)), FontId = ((uint)(1U)), FillId = ((uint)(0U)), BorderId = ((uint)(0U)), FormatId = ((uint)(0U)), ApplyNumberFormat = true, ApplyFont = true, ApplyAlignment = true };
            DocumentFormat.OpenXml.Spreadsheet.Alignment alignment15 = new DocumentFormat.OpenXml.Spreadsheet.Alignment() { Horizontal = DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues.Center, Vertical = DocumentFormat.OpenXml.Spreadsheet.VerticalAlignmentValues.Center, WrapText = true };
            
            cellFormat19.Append(alignment15);
            
            DocumentFormat.OpenXml.Spreadsheet.CellFormat cellFormat20 = new DocumentFormat.OpenXml.Spreadsheet.CellFormat() { NumberFormatId = ((uint)(0U)), FontId = ((uint)(1U)), FillId = ((uint)(0U)), BorderId = ((uint)(0U)), FormatId = ((uint)(0U)), ApplyFont = true, ApplyAlignment = true };
            DocumentFormat.OpenXml.Spreadsheet.Alignment alignment16 = new DocumentFormat.OpenXml.Spreadsheet.Alignment() { Horizontal = DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues.Left, Vertical = DocumentFormat.OpenXml.Spreadsheet.VerticalAlignmentValues.Center, WrapText = true };
            
            cellFormat20.Append(alignment16);
            
            // Index 19 applies text format 49 and font 1 only. With no Alignment child and no
            // ApplyAlignment, the alignment stays at the default.
            DocumentFormat.OpenXml.Spreadsheet.CellFormat cellFormat21 = new DocumentFormat.OpenXml.Spreadsheet.CellFormat() { NumberFormatId = ((uint)(49U)), FontId = ((uint)(1U)), FillId = ((uint)(0U)), BorderId = ((uint)(0U)), FormatId = ((uint)(0U)), ApplyNumberFormat = true, ApplyFont = true };
            // Indexes 20 and 21 use built-in number format 2 (two fixed decimals) with font 1 and
            // no border; 20 is right-aligned and 21 centered, both vertically centered and
            // wrapped.
            DocumentFormat.OpenXml.Spreadsheet.CellFormat cellFormat22 = new DocumentFormat.OpenXml.Spreadsheet.CellFormat() { NumberFormatId = ((uint)(2U)), FontId = ((uint)(1U)), FillId = ((uint)(0U)), BorderId = ((uint)(0U)), FormatId = ((uint)(0U)), ApplyNumberFormat = true, ApplyFont = true, ApplyAlignment = true };
            DocumentFormat.OpenXml.Spreadsheet.Alignment alignment17 = new DocumentFormat.OpenXml.Spreadsheet.Alignment() { Horizontal = DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues.Right, Vertical = DocumentFormat.OpenXml.Spreadsheet.VerticalAlignmentValues.Center, WrapText = true };
            
            cellFormat22.Append(alignment17);
            
            DocumentFormat.OpenXml.Spreadsheet.CellFormat cellFormat23 = new DocumentFormat.OpenXml.Spreadsheet.CellFormat() { NumberFormatId = ((uint)(2U)), FontId = ((uint)(1U)), FillId = ((uint)(0U)), BorderId = ((uint)(0U)), FormatId = ((uint)(0U)), ApplyNumberFormat = true, ApplyFont = true, ApplyAlignment = true };
            DocumentFormat.OpenXml.Spreadsheet.Alignment alignment18 = new DocumentFormat.OpenXml.Spreadsheet.Alignment() { Horizontal = DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues.Center, Vertical = DocumentFormat.OpenXml.Spreadsheet.VerticalAlignmentValues.Center, WrapText = true };
            
            cellFormat23.Append(alignment18);
            
            // Index 22 is the first of eight formats on 14-point font 6: left-aligned and
            // vertically centered, but without WrapText, so long text is not wrapped here.
            DocumentFormat.OpenXml.Spreadsheet.CellFormat cellFormat24 = new DocumentFormat.OpenXml.Spreadsheet.CellFormat() { NumberFormatId = ((uint)(0U)), FontId = ((uint)(6U)), FillId = ((uint)(0U)), BorderId = ((uint)(0U)), FormatId = ((uint)(0U)), ApplyFont = true, ApplyAlignment = true };
            DocumentFormat.OpenXml.Spreadsheet.Alignment alignment19 = new DocumentFormat.OpenXml.Spreadsheet.Alignment() { Horizontal = DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues.Left, Vertical = DocumentFormat.OpenXml.Spreadsheet.VerticalAlignmentValues.Center };
            
            cellFormat24.Append(alignment19);
            
            // Index 23 applies font 6 only and keeps default alignment; index 24 below centers it
            // both ways with wrapping.
            DocumentFormat.OpenXml.Spreadsheet.CellFormat cellFormat25 = new DocumentFormat.OpenXml.Spreadsheet.CellFormat() { NumberFormatId = ((uint)(0U)), FontId = ((uint)(6U)), FillId = ((uint)(0U)), BorderId = ((uint)(0U)), FormatId = ((uint)(0U)), ApplyFont = true };
            DocumentFormat.OpenXml.Spreadsheet.CellFormat cellFormat26 = new DocumentFormat.OpenXml.Spreadsheet.CellFormat() { NumberFormatId = ((uint)(0U)), FontId = ((uint)(6U)), FillId = ((uint)(0U)), BorderId = ((uint)(0U)), FormatId = ((uint)(0U)), ApplyFont = true, ApplyAlignment = true };
            DocumentFormat.OpenXml.Spreadsheet.Alignment alignment20 = new DocumentFormat.OpenXml.Spreadsheet.Alignment() { Horizontal = DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues.Center, Vertical = DocumentFormat.OpenXml.Spreadsheet.VerticalAlignmentValues.Center, WrapText = true };
            
            cellFormat26.Append(alignment20);
            
            // Index 25 draws only a bottom line (border 3) under centered, wrapped font 6 text.
            // Index 29 has identical settings.
            DocumentFormat.OpenXml.Spreadsheet.CellFormat cellFormat27 = new DocumentFormat.OpenXml.Spreadsheet.CellFormat() { NumberFormatId = ((uint)(0U)), FontId = ((uint)(6U)), FillId = ((uint)(0U)), BorderId = ((uint)(3U)), FormatId = ((uint)(0U)), ApplyFont = true, ApplyBorder = true, ApplyAlignment = true };
            DocumentFormat.OpenXml.Spreadsheet.Alignment alignment21 = new DocumentFormat.OpenXml.Spreadsheet.Alignment() { Horizontal = DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues.Center, Vertical = DocumentFormat.OpenXml.Spreadsheet.VerticalAlignmentValues.Center, WrapText = true };
            
            cellFormat27.Append(alignment21);
            
            // Index 26 is the only format that uses border 2, giving a line along the top of the
            // cell only.
            DocumentFormat.OpenXml.Spreadsheet.CellFormat cellFormat28 = new DocumentFormat.OpenXml.Spreadsheet.CellFormat() { NumberFormatId = ((uint)(0U)), FontId = ((uint)(6U)), FillId = ((uint)(0U)), BorderId = ((uint)(2U)), FormatId = ((uint)(0U)), ApplyFont = true, ApplyBorder = true, ApplyAlignment = true };
            DocumentFormat.OpenXml.Spreadsheet.Alignment alignment22 = new DocumentFormat.OpenXml.Spreadsheet.Alignment() { Horizontal = DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues.Center, Vertical = DocumentFormat.OpenXml.Spreadsheet.VerticalAlignmentValues.Center, WrapText = true };
            
            cellFormat28.Append(alignment22);
            
            // Index 27 repeats index 24's font and alignment but also sets ApplyBorder, with
            // BorderId still 0, so no line is drawn.
            DocumentFormat.OpenXml.Spreadsheet.CellFormat cellFormat29 = new DocumentFormat.OpenXml.Spreadsheet.CellFormat() { NumberFormatId = ((uint)(0U)), FontId = ((uint)(6U)), FillId = ((uint)(0U)), BorderId = ((uint)(0U)), FormatId = ((uint)(0U)), ApplyFont = true, ApplyBorder = true, ApplyAlignment = true };
            DocumentFormat.OpenXml.Spreadsheet.Alignment alignment23 = new DocumentFormat.OpenXml.Spreadsheet.Alignment() { Horizontal = DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues.Center, Vertical = DocumentFormat.OpenXml.Spreadsheet.VerticalAlignmentValues.Center, WrapText = true };
            
            cellFormat29.Append(alignment23);
            
            DocumentFormat.OpenXml.Spreadsheet.CellFormat cellFormat30 = new DocumentFormat.OpenXml.Spreadsheet.CellFormat() { NumberFormatId = ((uint)(0U)), FontId = ((uint)(6U)), FillId = ((uint)(0U)), BorderId = ((uint)(0U)), FormatId = ((uint)(0U)), ApplyFont = true, ApplyBorder = true, ApplyAlignment = true };
            // The Alignment for index 28 sets no Horizontal value, so the horizontal alignment
            // stays general while the text is vertically centered and wrapped.
            DocumentFormat.OpenXml.Spreadsheet.Alignment alignment24 = new DocumentFormat.OpenXml.Spreadsheet.Alignment() { Vertical = DocumentFormat.OpenXml.Spreadsheet.VerticalAlignmentValues.Center, WrapText = true };
            
            cellFormat30.Append(alignment24);
            
            DocumentFormat.OpenXml.Spreadsheet.CellFormat cellFormat31 = new DocumentFormat.OpenXml.Spreadsheet.CellFormat() { NumberFormatId = ((uint)(0U)), FontId = ((uint)(6U)), FillId = ((uint)(0U)), BorderId = ((uint)(3U)), FormatId = ((uint)(0U)), ApplyFont = true, ApplyBorder = true, ApplyAlignment = true };
            DocumentFormat.OpenXml.Spreadsheet.Alignment alignment25 = new DocumentFormat.OpenXml.Spreadsheet.Alignment() { Horizontal = DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues.Center, Vertical = DocumentFormat.OpenXml.Spreadsheet.VerticalAlignmentValues.Center, WrapText = true };
            
            cellFormat31.Append(alignment25);
            
            // Indexes 30 and 31 are bordered text-format cells (left aligned and centered) that
            // also set ApplyFill, with FillId 0, the empty fill; apart from that flag they match
            // indexes 15 and 14.
            DocumentFormat.OpenXml.Spreadsheet.CellFormat cellFormat32 = new DocumentFormat.OpenXml.Spreadsheet.CellFormat() { NumberFormatId = ((uint)(49U)), FontId = ((uint)(1U)), FillId = ((uint)(0U)), BorderId = ((uint)(1U)), FormatId = ((uint)(0U)), ApplyNumberFormat = true, ApplyFont = true, ApplyFill = true, ApplyBorder = true, ApplyAlignment = true };
            DocumentFormat.OpenXml.Spreadsheet.Alignment alignment26 = new DocumentFormat.OpenXml.Spreadsheet.Alignment() { Horizontal = DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues.Left, WrapText = true };
            
            cellFormat32.Append(alignment26);
            
            DocumentFormat.OpenXml.Spreadsheet.CellFormat cellFormat33 = new DocumentFormat.OpenXml.Spreadsheet.CellFormat() { NumberFormatId = ((uint)(49U)), FontId = ((uint)(1U)), FillId = ((uint)(0U)), BorderId = ((uint)(1U)), FormatId = ((uint)(0U)), ApplyNumberFormat = true, ApplyFont = true, ApplyFill = true, ApplyBorder = true, ApplyAlignment = true };
            DocumentFormat.OpenXml.Spreadsheet.Alignment alignment27 = new DocumentFormat.OpenXml.Spreadsheet.Alignment() { Horizontal = DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues.Center, WrapText = true };
            
            cellFormat33.Append(alignment27);
            
            // This append order is what fixes each format's index; any cell that refers to a
            // format by its style index depends on it. New formats appended at the end keep the
            // existing indices stable, while inserting here shifts every later one and needs Count
            // raised.
            cellFormats1.Append(cellFormat2);
            cellFormats1.Append(cellFormat3);
            cellFormats1.Append(cellFormat4);
            cellFormats1.Append(cellFormat5);
            cellFormats1.Append(cellFormat6);
            cellFormats1.Append(cellFormat7);
            cellFormats1.Append(cellFormat8);
            cellFormats1.Append(cellFormat9);
            cellFormats1.Append(cellFormat10);
            cellFormats1.Append(cellFormat11);
            cellFormats1.Append(cellFormat12);
            cellFormats1.Append(cellFormat13);
            cellFormats1.Append(cellFormat14);
            cellFormats1.Append(cellFormat15);
            cellFormats1.Append(cellFormat16);
            cellFormats1.Append(cellFormat17);
            cellFormats1.Append(cellFormat18);
            cellFormats1.Append(cellFormat19);
            cellFormats1.Append(cellFormat20);
            cellFormats1.Append(cellFormat21);
            cellFormats1.Append(cellFormat22);
            cellFormats1.Append(cellFormat23);
            cellFormats1.Append(cellFormat24);
            cellFormats1.Append(cellFormat25);
            cellFormats1.Append(cellFormat26);
            cellFormats1.Append(cellFormat27);
            cellFormats1.Append(cellFormat28);
            cellFormats1.Append(cellFormat29);
            cellFormats1.Append(cellFormat30);
            cellFormats1.Append(cellFormat31);
            cellFormats1.Append(cellFormat32);
            cellFormats1.Append(cellFormat33);

            // One named cell style pointing to base format 0. BuiltinId 0 marks it as the built-in
            // normal style. The Name string is left as written.
            DocumentFormat.OpenXml.Spreadsheet.CellStyles cellStyles1 = new DocumentFormat.OpenXml.Spreadsheet.CellStyles() { Count = ((uint)(1U)) };
            DocumentFormat.OpenXml.Spreadsheet.CellStyle cellStyle1 = new DocumentFormat.OpenXml.Spreadsheet.CellStyle() { Name = "Обычный", FormatId = ((uint)(0U)), BuiltinId = ((uint)(0U)) };
            
            cellStyles1.Append(cellStyle1);
            // An empty differential-format list with Count 0. It is still appended so the
            // stylesheet has its dxfs element between cellStyles and tableStyles.
            DocumentFormat.OpenXml.Spreadsheet.DifferentialFormats differentialFormats1 = new DocumentFormat.OpenXml.Spreadsheet.DifferentialFormats() { Count = ((uint)(0U)) };
            // No custom table styles are defined; the two defaults refer to built-in style names
            // that new tables and pivot tables would start from.
            DocumentFormat.OpenXml.Spreadsheet.TableStyles tableStyles1 = new DocumentFormat.OpenXml.Spreadsheet.TableStyles() { Count = ((uint)(0U)), DefaultTableStyle = "TableStyleMedium2", DefaultPivotStyle = "PivotStyleLight16" };
            DocumentFormat.OpenXml.Spreadsheet.StylesheetExtensionList stylesheetExtensionList1 = new DocumentFormat.OpenXml.Spreadsheet.StylesheetExtensionList();
            
            // The Uri names which extension this element carries; readers match it as an exact
            // string, so it must stay unchanged for the slicer styles to be found. The x14
            // namespace is declared on the extension because SlicerStyles belongs to it.
            DocumentFormat.OpenXml.Spreadsheet.StylesheetExtension stylesheetExtension1 = new DocumentFormat.OpenXml.Spreadsheet.StylesheetExtension() { Uri = "{EB79DEF2-80B8-43e5-95BD-54CBDDF9020C}" };
            stylesheetExtension1.AddNamespaceDeclaration("x14", "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main");
            // Only the default slicer style name is set, with no custom slicer styles inside.
            DocumentFormat.OpenXml.Office2010.Excel.SlicerStyles slicerStyles1 = new DocumentFormat.OpenXml.Office2010.Excel.SlicerStyles() { DefaultSlicerStyle = "SlicerStyleLight1" };
            
            stylesheetExtension1.Append(slicerStyles1);
            
            stylesheetExtensionList1.Append(stylesheetExtension1);
            
            // The stylesheet's children are appended in the fixed order the schema requires:
            // fonts, fills, borders, cellStyleXfs, cellXfs, cellStyles, dxfs, tableStyles, extLst.
            // Append does not sort them, so a new collection such as number formats has to be
            // inserted at its schema position and not simply appended at the end.
            stylesheet1.Append(fonts1);
            stylesheet1.Append(fills1);
            stylesheet1.Append(borders1);
            stylesheet1.Append(cellStyleFormats1);
            stylesheet1.Append(cellFormats1);
            stylesheet1.Append(cellStyles1);
            stylesheet1.Append(differentialFormats1);
            stylesheet1.Append(tableStyles1);
            stylesheet1.Append(stylesheetExtensionList1);

            // Assigning the Stylesheet makes this tree the part's root element, replacing whatever
            // the part held before. The earlier steps only build detached objects, so nothing
            // reaches the part until this line runs.
            workbookStylesPart1.Stylesheet = stylesheet1;
        }
    }
}
