/*
 * Lays out a Russian-language invoice as a MigraDocCore document on one landscape A3 page. The
 * page is a stack of tables and paragraphs: a header, the bank and recipient blocks, the seller,
 * consignor, buyer and consignee lines, a contract line, an items grid, totals, the amount in
 * words, and signature rows. CreateInvoice fills this layout from an UpdStruct and returns the
 * Document without rendering it, using fonts and a logger that this class does not declare, so
 * they come from MigraDocBase. CreateInvoiceTest is a static copy of the same layout with
 * hard-coded sample text and its own local fonts; it renders the result to a PDF, saves it under a
 * time-stamped name and passes the path to Process.Start. CreateDocument builds a small A4
 * document that exercises several paragraph features, then renders and saves it.
 */
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using System;
using System.Diagnostics;
using System.IO;
using Document = MigraDocCore.DocumentObjectModel.Document;
using Font = MigraDocCore.DocumentObjectModel.Font;

namespace DiadocSender.FileProccecing.Pdf
{
    public class MigraDocInvoice : MigraDocBase
    {
        /// <summary>
        /// Builds the invoice layout from updStruct and returns it without rendering. On any
        /// exception it logs the exception and returns null, so callers must check for null. A
        /// null updStruct, Bank or Goodies ends up in that same null return.
        /// </summary>
        public MigraDocCore.DocumentObjectModel.Document CreateInvoice(UpdStruct updStruct)
        {
            // The whole layout is built inside this one try. If any step fails, for example when
            // ConvertToText throws, the partly built document is dropped and the caller gets null
            // instead of a half-filled layout.
            try
            {
                // Create a new MigraDoc document
                Document document = new MigraDocCore.DocumentObjectModel.Document();
                // The invoice uses one section. Later tables go through either
                // document.LastSection or section, and both refer to this same object because no
                // other section is ever added.
                MigraDocCore.DocumentObjectModel.Section section = document.AddSection();
                // Plain numbers given as widths, heights and margins are read by MigraDoc as
                // points. An A3 landscape page is about 1190 points wide, so with 10-point side
                // margins about 1170 points are usable, and the 820–830 point tables below fit
                // inside that.
                section.PageSetup.PageFormat = MigraDocCore.DocumentObjectModel.PageFormat.A3;
                section.PageSetup.Orientation = MigraDocCore.DocumentObjectModel.Orientation.Landscape;
                section.PageSetup.BottomMargin = 10;
                section.PageSetup.TopMargin = 20;
                section.PageSetup.LeftMargin = 10;
                section.PageSetup.RightMargin = 10;


                Paragraph paragraph = new Paragraph();
                paragraph.Format = new ParagraphFormat() { Font = fontSimple.Clone(), Alignment = ParagraphAlignment.Right };

                // The title is bold 12 point and right-aligned, with 20 points of space after it
                // before the bank table.
                Paragraph paragraphHeader = new Paragraph() { Format = new ParagraphFormat() { Font = new Font() { Bold = true, Size = 12 }, Alignment = ParagraphAlignment.Right, SpaceAfter = 20 } };
                // Ndoc and Datedoc are joined into the title as they are. A null value becomes an
                // empty string in C# concatenation, so the title would read "Счет №  от " and no
                // exception is thrown.
                paragraphHeader.Add(new Text("Счет № " + updStruct.Ndoc + " от " + updStruct.Datedoc));
                section.Add(paragraphHeader);

                // The bank table has four columns, 440 + 40 + 200 + 150 = 830 points: the bank
                // box, the label column, the value column, and a fourth column that spans both
                // rows.
                MigraDocCore.DocumentObjectModel.Tables.Table invoiceTable = document.LastSection.AddTable();
                invoiceTable.TopPadding = 3;
                invoiceTable.BottomPadding = 3;

                invoiceTable.AddColumn(440);
                invoiceTable.AddColumn(40);
                invoiceTable.AddColumn(200);
                invoiceTable.AddColumn(150);

                // The bank block uses two rows. Cells in row1 that get MergeDown = 1 also cover
                // the same column in row2.
                Row row1 = invoiceTable.AddRow();

                // The bank name is the first paragraph of the merged cell. The "Банк получателя"
                // caption is added below it as a second paragraph in the same cell.
                row1.Cells[0].AddParagraph().AddFormattedText(updStruct.Bank.BankName ?? "", fontRegular);

                Row row2 = invoiceTable.AddRow();
                // Row2 is set to 20 points high. The lower half of the merged bank box shares this
                // row.
                row2.Height = 20;

                // The 15 points of space before the caption push it down, below the bank name,
                // inside the same cell.
                Paragraph paraph2 = row1.Cells[0].AddParagraph();
                paraph2.Format = new ParagraphFormat() { SpaceBefore = 15 };
                paraph2.AddFormattedText("Банк получателя", fontSimpleBold);

                // MergeDown = 1 makes cell 0 span row1 and row2. The name and caption therefore
                // share one bordered box that sits beside both the BIC line and the account line.
                row1.Cells[0].MergeDown = 1;
                row1.Cells[0].Borders = new Borders() { Visible = true };
                // The BIC label and its value go in row1, columns 1 and 2. Each of these cells
                // gets its own visible border.
                row1.Cells[1].AddParagraph().AddFormattedText("БИК", fontSimpleBold);
                row1.Cells[1].Borders = new Borders() { Visible = true };
                row1.Cells[2].AddParagraph().AddFormattedText(updStruct.Bank.Bic ?? "", fontRegular);
                row1.Cells[2].Borders = new Borders() { Visible = true };

                // The correspondent-account label and value go in row2, in the same two columns,
                // so they sit directly under the BIC pair.
                row2.Cells[1].AddParagraph().AddFormattedText("Сч. №", fontSimpleBold);
                row2.Cells[1].Borders = new Borders() { Visible = true };
                row2.Cells[2].AddParagraph().AddFormattedText(updStruct.Bank.CorAccount ?? "", fontRegular);
                row2.Cells[2].Borders = new Borders() { Visible = true };

                // The fourth column gets a centred paragraph with no text and is merged down
                // across both rows. No borders are set on this cell.
                Paragraph paragraphRow1Cell4 = row1.Cells[3].AddParagraph();
                paragraphRow1Cell4.AddFormattedText("", fontRegular);
                paragraphRow1Cell4.Format = new ParagraphFormat() { Alignment = ParagraphAlignment.Center };
                row1.Cells[3].MergeDown = 1;

                // An empty text frame one point high is placed between the bank table and the
                // recipient table.
                section.AddTextFrame().Height = 1;

                // The recipient table has five columns, 220 + 220 + 40 + 200 + 150 = 830 points,
                // the same total as the bank table. Its last three widths repeat the bank table's
                // last three, so the account label and value line up under the BIC and
                // correspondent-account columns.
                MigraDocCore.DocumentObjectModel.Tables.Table tableInn = document.LastSection.AddTable();
                tableInn.TopPadding = 3;
                tableInn.BottomPadding = 3;

                tableInn.AddColumn(220);
                tableInn.AddColumn(220);
                tableInn.AddColumn(40);
                tableInn.AddColumn(200);
                tableInn.AddColumn(150);

                // Row3 shows the INN and the KPP, each in its own bordered cell. Each cell holds a
                // bold label, nine spaces, then the value, and a null value is shown as empty.
                Row row3 = tableInn.AddRow();
                Paragraph paragraph3_1 = row3.Cells[0].AddParagraph();
                paragraph3_1.AddFormattedText("ИНН", fontRegularBold);
                paragraph3_1.AddFormattedText("         ");
                paragraph3_1.AddFormattedText(updStruct.Inn ?? "", fontRegular);
                row3.Cells[0].Borders = new Borders() { Visible = true };
                Paragraph paragraph3_2 = row3.Cells[1].AddParagraph();
                paragraph3_2.AddFormattedText("КПП", fontRegularBold);
                paragraph3_2.AddFormattedText("         ");
                paragraph3_2.AddFormattedText(updStruct.Kpp ?? "", fontRegular);
                row3.Cells[1].Borders = new Borders() { Visible = true };

                // Row4's first cell holds the company name and, below it, the "Получатель"
                // caption, which has 15 points of space before it.
                Row row4 = tableInn.AddRow();
                row4.Cells[0].AddParagraph().AddFormattedText(updStruct.CompName ?? "", fontRegular);

                Paragraph paragraphRow2Cell1 = row4.Cells[0].AddParagraph();
                paragraphRow2Cell1.Format = new ParagraphFormat() { SpaceBefore = 15 };
                paragraphRow2Cell1.AddFormattedText("Получатель", fontSimpleBold);

                // MergeRight = 1 joins columns 0 and 1, 220 + 220 = 440 points, so the recipient
                // box has the same width as the 440-point bank box above it.
                row4.Cells[0].MergeRight = 1;
                row4.Cells[0].Borders = new Borders() { Visible = true };
                // Cells 2 and 3 of row3 are merged down over row4. The account label and the
                // settlement account Rs therefore each fill one tall bordered box beside both the
                // INN/KPP row and the recipient row.
                row3.Cells[2].AddParagraph().AddFormattedText("Сч. №", fontRegularBold);
                row3.Cells[2].MergeDown = 1;
                row3.Cells[2].Borders = new Borders() { Visible = true };
                row3.Cells[3].AddParagraph().AddFormattedText(updStruct.Rs ?? "", fontRegular);
                row3.Cells[3].MergeDown = 1;
                row3.Cells[3].Borders = new Borders() { Visible = true };

                // The last column shows DogAdditional, centred, in row3 only. No borders are set
                // on this cell.
                Paragraph paragraphRow3Cell5 = row3.Cells[4].AddParagraph();
                paragraphRow3Cell5.AddFormattedText(updStruct.DogAdditional ?? "", fontRegular);
                paragraphRow3Cell5.Format = new ParagraphFormat() { Alignment = ParagraphAlignment.Center };
                row3.Cells[3].MergeDown = 1;
                // An empty text frame 20 points high comes before the four party lines.
                section.AddTextFrame().Height = 20;

                MigraDocCore.DocumentObjectModel.Shapes.TextFrame textFrame = new MigraDocCore.DocumentObjectModel.Shapes.TextFrame();

                // Each party line has 5 points of space after it. It is a bold label followed by
                // "name, ИНН x, КПП y, address". Null parts become empty strings, so a missing KPP
                // shows as ", КПП , ".
                Paragraph paragraph4 = new Paragraph() { Format = new ParagraphFormat() { SpaceAfter = 5, LineSpacing = 3 } };
                paragraph4.AddFormattedText("Продавец:   ", fontRegularBold);
                paragraph4.AddFormattedText(updStruct.CompName + ", ИНН " + updStruct.Inn + ", КПП " + updStruct.Kpp + ", " + updStruct.Addrj, fontRegular);
                section.Add(paragraph4);

                Paragraph paragraph5 = new Paragraph() { Format = new ParagraphFormat() { SpaceAfter = 5, LineSpacing = 3 } };
                // The consignor line uses exactly the same name, INN, KPP and Addrj fields as the
                // seller line, so the two lines always match.
                paragraph5.AddFormattedText("Грузоотправитель:   ", fontRegularBold);
                paragraph5.AddFormattedText(updStruct.CompName + ", ИНН " + updStruct.Inn + ", КПП " + updStruct.Kpp + ", " + updStruct.Addrj, fontRegular);
                section.Add(paragraph5);

                Paragraph paragraph6 = new Paragraph() { Format = new ParagraphFormat() { SpaceAfter = 5, LineSpacing = 3 } };
                paragraph6.AddFormattedText("Покупатель:   ", fontRegularBold);
                // The buyer comes from the Cl* and Client* fields.
                paragraph6.AddFormattedText(updStruct.ClName + ", ИНН " + updStruct.ClientInn + ", КПП " + updStruct.ClientKpp + ", " + updStruct.ClAddrj, fontRegular);
                section.Add(paragraph6);

                Paragraph paragraph7 = new Paragraph() { Format = new ParagraphFormat() { SpaceAfter = 5, LineSpacing = 3 } };
                paragraph7.AddFormattedText("Грузополучатель:   ", fontRegularBold);
                // The consignee comes from the separate Branch* fields, so it can differ from the
                // buyer.
                paragraph7.AddFormattedText(updStruct.BranchName + ", ИНН " + updStruct.BranchInn + ", КПП " + updStruct.BranchKpp + ", " + updStruct.BranchAddress, fontRegular);
                section.Add(paragraph7);


                section.AddTextFrame().Height = 20;

                // This two-column table, 400 + 420 = 820 points, has the contract number and date
                // on the left. The right side always shows RUB as the currency, right-aligned.
                MigraDocCore.DocumentObjectModel.Tables.Table table_grid8 = section.AddTable();

                table_grid8.AddColumn(400);
                table_grid8.AddColumn(420);

                Row row8 = table_grid8.AddRow();
                Paragraph row8_Cell1 = row8.Cells[0].AddParagraph(@"Договор № " + updStruct.DogNum + @" от " + updStruct.DogStamp);
                Paragraph row8_Cell2 = row8.Cells[1].AddParagraph("Наименование валюты: RUB - Рубль");

                // A MigraDoc document object can belong to only one parent. For that reason each
                // ParagraphFormat gets its own Clone of the shared font rather than the font
                // object itself.
                row8_Cell1.Format = new MigraDocCore.DocumentObjectModel.ParagraphFormat() { Font = fontRegular.Clone() };
                row8_Cell2.Format = new MigraDocCore.DocumentObjectModel.ParagraphFormat() { Font = fontRegular.Clone(), Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Right };


                // The items grid has ten columns summing to 820 points: row number, description,
                // code, unit, quantity, unit price, net value, VAT rate, VAT sum and gross value.
                // Setting Borders on the whole table draws a ruled grid around every cell.
                MigraDocCore.DocumentObjectModel.Tables.Table table_grid9 = section.AddTable();

                table_grid9.AddColumn(30);
                table_grid9.AddColumn(250);
                table_grid9.AddColumn(90);
                table_grid9.AddColumn(40);
                table_grid9.AddColumn(50);
                table_grid9.AddColumn(80);
                table_grid9.AddColumn(80);
                table_grid9.AddColumn(40);
                table_grid9.AddColumn(80);
                table_grid9.AddColumn(80);
                table_grid9.Borders = new MigraDocCore.DocumentObjectModel.Borders() { Visible = true };

                Row row9 = table_grid9.AddRow();
                // The header row's format centres every label in fontRegular. Each label is broken
                // over several lines with \n so it fits its narrow column.
                row9.Format = new ParagraphFormat() { Alignment = ParagraphAlignment.Center, Font = fontRegular.Clone() };
                row9.Cells[0].AddParagraph("№\nп/п");
                row9.Cells[1].AddParagraph("Наименование товара\n(описание выполненных\nработ, оказанных услуг),\nимущественного права");
                row9.Cells[2].AddParagraph("Код товара");
                row9.Cells[3].AddParagraph("Ед.изм.");
                row9.Cells[4].AddParagraph("Количество");
                row9.Cells[5].AddParagraph("Цена (тариф)\nза единицу\nизмерения");
                row9.Cells[6].AddParagraph("Стоимость товаров\n" + "(работ, услуг),\n" + "имущественных прав,\n" + "всего");
                row9.Cells[7].AddParagraph("Ставка НДС");
                row9.Cells[8].AddParagraph("Сумма НДС");
                row9.Cells[9].AddParagraph("Стоимость товаров\n" + "(работ, услуг),\n" + "имущественных\n" + "прав, всего с\n" + "учетом НДС");

                // One row is added for each entry in Goodies, in list order. An empty list leaves
                // the grid with only its header row.
                foreach (var unitGood in updStruct.Goodies)
                {
                    Row row = table_grid9.AddRow();
                    row.Format = new ParagraphFormat() { Font = fontRegular.Clone() };
                    // The row number is IndexOf + 1, so the third item shows "3". IndexOf returns
                    // the first element that Equals the current one, so two entries that compare
                    // equal both get the earlier entry's number.
                    row.Cells[0].AddParagraph((updStruct.Goodies.IndexOf(unitGood) + 1).ToString()).Format = new ParagraphFormat() { Font = fontRegular.Clone(), Alignment = ParagraphAlignment.Center, SpaceBefore = 5, SpaceAfter = 10 };
                    row.Cells[1].AddParagraph(unitGood.Description).Format = new ParagraphFormat() { Font = fontRegular.Clone() };
                    row.Cells[2].AddParagraph(unitGood.CodeArt).Format = new ParagraphFormat() { Font = fontRegular.Clone(), Alignment = ParagraphAlignment.Center };
                    row.Cells[3].AddParagraph(unitGood.OkeiName).Format = new ParagraphFormat() { Font = fontRegular.Clone(), Alignment = ParagraphAlignment.Center };
                    // Quantity uses its default ToString. The money columns use "N", which means
                    // the current culture with two decimals and digit grouping; under ru-RU,
                    // 104250 becomes "104 250,00", the same form the test writes by hand.
                    row.Cells[4].AddParagraph(unitGood.Quantity.ToString()).Format = new ParagraphFormat() { Font = fontRegular.Clone(), Alignment = ParagraphAlignment.Right };
                    row.Cells[5].AddParagraph(unitGood.NetPrice.ToString("N")).Format = new ParagraphFormat() { Font = fontRegular.Clone(), Alignment = ParagraphAlignment.Right };
                    row.Cells[6].AddParagraph(unitGood.NetValue.ToString("N")).Format = new ParagraphFormat() { Font = fontRegular.Clone(), Alignment = ParagraphAlignment.Right };
                    // A rate of exactly 0 prints "без НДС". Any other rate prints as the number
                    // followed by %, so 20 prints "20%".
                    row.Cells[7].AddParagraph(unitGood.Nds == 0 ? "без НДС" : $"{unitGood.Nds}%").Format = new ParagraphFormat() { Font = fontRegular.Clone(), Alignment = ParagraphAlignment.Right };
                    // The interpolation format :N produces the same text as ToString("N") in the
                    // other money columns.
                    row.Cells[8].AddParagraph($"{unitGood.NdsValue:N}").Format = new ParagraphFormat() { Font = fontRegular.Clone(), Alignment = ParagraphAlignment.Right };
                    row.Cells[9].AddParagraph(unitGood.GrossValue.ToString("N")).Format = new ParagraphFormat() { Font = fontRegular.Clone(), Alignment = ParagraphAlignment.Right };
                }


                // The first column here is 660 points wide, which equals the first eight grid
                // columns (30 + 250 + 90 + 40 + 50 + 80 + 80 + 40). The two 80-point columns
                // therefore sit exactly under the VAT-sum and gross-value columns: labels under
                // VAT sum, amounts under gross value.
                MigraDocCore.DocumentObjectModel.Tables.Table table10 = section.AddTable();

                table10.AddColumn(660);
                table10.AddColumn(80);
                table10.AddColumn(80);

                Row row10_1 = table10.AddRow();
                // Both total rows turn paragraph borders off and add 10 points of space before
                // them, so they read as plain text below the grid.
                row10_1.Format = new ParagraphFormat() { Borders = new Borders() { Visible = false }, SpaceBefore = 10 };
                row10_1.Cells[1].AddParagraph("Всего к оплате").Format = new ParagraphFormat() { Font = fontRegular.Clone(), Alignment = ParagraphAlignment.Right };
                // SumGrossValue and SumNds are read from updStruct rather than added up from
                // Goodies here. The totals shown are whatever values the struct carries.
                row10_1.Cells[2].AddParagraph(updStruct.SumGrossValue.ToString("N")).Format = new ParagraphFormat() { Font = fontRegularBold.Clone(), Alignment = ParagraphAlignment.Right };

                Row row10_2 = table10.AddRow();
                row10_2.Format = new ParagraphFormat() { Borders = new Borders() { Visible = false }, SpaceBefore = 10 };
                row10_2.Cells[1].AddParagraph("В т.ч. НДС").Format = new ParagraphFormat() { Font = fontRegular.Clone(), Alignment = ParagraphAlignment.Right, SpaceBefore = 10 };
                row10_2.Cells[2].AddParagraph(updStruct.SumNds.ToString("N")).Format = new ParagraphFormat() { Font = fontRegular.Clone(), Alignment = ParagraphAlignment.Right };

                // The amount in words comes from Special.Utilities.ConvertToText(SumGrossValue)
                // and is printed bold. The 25 points of space after it separate it from the
                // signature rows.
                Paragraph paragraph11 = section.AddParagraph();
                paragraph11.AddFormattedText("Всего к оплате: ", fontRegularBold);
                paragraph11.AddFormattedText(Special.Utilities.ConvertToText(updStruct.SumGrossValue), fontRegularBold);
                paragraph11.Format = new ParagraphFormat() { SpaceAfter = 25, SpaceBefore = 5 };

                // The signature table has ten columns summing to 740 points, and the 5-point
                // columns act as gaps between signature lines. Row12 puts one label in cell 0 and
                // another in cell 5; row13 puts the matching captions in cells 2 and 4, and in
                // cells 7 and 9.
                MigraDocCore.DocumentObjectModel.Tables.Table table12 = section.AddTable();
                table12.Format = new ParagraphFormat() { Font = fontSimple.Clone() };

                table12.AddColumn(120);
                table12.AddColumn(5);
                table12.AddColumn(100);
                table12.AddColumn(5);
                table12.AddColumn(160);
                table12.AddColumn(80);
                table12.AddColumn(5);
                table12.AddColumn(100);
                table12.AddColumn(5);
                table12.AddColumn(160);

                Row row12 = table12.AddRow();
                row12.Cells[0].AddParagraph("Руководитель организации");
                row12.Cells[5].AddParagraph("Главный бухгалтер");

                Row row13 = table12.AddRow();
                // The line to sign on is drawn as the caption paragraph's top border, so each
                // caption appears under a rule as wide as its cell.
                row13.Cells[2].AddParagraph("(подпись)").Format = new ParagraphFormat() { Borders = new Borders() { Top = new Border() { Visible = true } }, Alignment = ParagraphAlignment.Center };
                row13.Cells[4].AddParagraph("(ф.и.о.)").Format = new ParagraphFormat() { Borders = new Borders() { Top = new Border() { Visible = true } }, Alignment = ParagraphAlignment.Center };
                row13.Cells[7].AddParagraph("(подпись)").Format = new ParagraphFormat() { Borders = new Borders() { Top = new Border() { Visible = true } }, Alignment = ParagraphAlignment.Center };
                row13.Cells[9].AddParagraph("(ф.и.о.)").Format = new ParagraphFormat() { Borders = new Borders() { Top = new Border() { Visible = true } }, Alignment = ParagraphAlignment.Center };

                // A 15-point frame comes before the responsible-person table. It has seven columns
                // summing to 750 points, with captions for position, signature and name in cells
                // 1, 3 and 5.
                section.AddTextFrame().Height = 15;
                MigraDocCore.DocumentObjectModel.Tables.Table table14 = section.AddTable();
                table14.Format = new ParagraphFormat() { Font = fontSimple.Clone() };

                table14.AddColumn(120);
                table14.AddColumn(160);
                table14.AddColumn(5);
                table14.AddColumn(100);
                table14.AddColumn(5);
                table14.AddColumn(160);
                table14.AddColumn(200);

                Row row14 = table14.AddRow();
                row14.Cells[0].AddParagraph("Ответственное лицо");

                Row row15 = table14.AddRow();
                row15.Cells[1].AddParagraph("(должность)").Format = new ParagraphFormat() { Borders = new Borders() { Top = new Border() { Visible = true } }, Alignment = ParagraphAlignment.Center };
                row15.Cells[3].AddParagraph("(подпись)").Format = new ParagraphFormat() { Borders = new Borders() { Top = new Border() { Visible = true } }, Alignment = ParagraphAlignment.Center };
                row15.Cells[5].AddParagraph("(ф.и.о.)").Format = new ParagraphFormat() { Borders = new Borders() { Top = new Border() { Visible = true } }, Alignment = ParagraphAlignment.Center };

                // The last 200-point column holds "М.П." with no rule above it.
                row15.Cells[6].AddParagraph("М.П.").Format = new ParagraphFormat() { Alignment = ParagraphAlignment.Center };

                // The document is returned unrendered. The caller has to lay it out and save it,
                // for example with PdfDocumentRenderer as CreateInvoiceTest does.
                return document;
            }

            catch (Exception ex)
            {
                // The exception is logged with its own message, and the method then returns null,
                // as its summary states.
                _logger.Error(ex, ex.Message);
                return null;
            }

        }

        /// <summary>
        /// Builds the invoice layout again from hard-coded sample values and renders it straight to
        /// a PDF file, without any UpdStruct. It is a separate copy of the layout: edits to
        /// CreateInvoice do not show up here, and the two must be kept in step by hand.
        /// </summary>
        public static void CreateInvoiceTest()
        {
            // Local Verdana fonts are declared under the names CreateInvoice uses: "simple" at 8
            // points and "regular" at 7, each with a bold variant.
            Font fontSimple = new Font() { Name = "Verdana", Size = 8 };
            Font fontSimpleBold = new Font() { Name = "Verdana", Size = 8, Bold = true };

            Font fontRegular = new Font("Verdana", 7);
            Font fontRegularBold = new Font("Verdana", 7) { Bold = true };

            Font fontSmall = new Font("Verdana", 6) { Bold = true };
            Font fontSmallBold = new Font("Verdana", 6) { Bold = true };


            // Create a new MigraDoc document
            Document document = new Document();
            MigraDocCore.DocumentObjectModel.Section section = document.AddSection();
            section.PageSetup.PageFormat = MigraDocCore.DocumentObjectModel.PageFormat.A3;
            section.PageSetup.Orientation = MigraDocCore.DocumentObjectModel.Orientation.Landscape;
            section.PageSetup.BottomMargin = 10;
            section.PageSetup.TopMargin = 20;
            section.PageSetup.LeftMargin = 10;
            section.PageSetup.RightMargin = 10;

            Paragraph paragraph = new Paragraph();
            paragraph.Format = new ParagraphFormat() { Font = fontRegular, Alignment = ParagraphAlignment.Right };

            Paragraph paragraphHeader = new Paragraph() { Format = new ParagraphFormat() { Font = new Font() { Bold = true, Size = 12 }, Alignment = ParagraphAlignment.Right, SpaceAfter = 20 } };
            // The sample header text stands in for the Ndoc and Datedoc values.
            paragraphHeader.Add(new Text($"Счет № 9098573373 от 24.07.2024"));
            section.Add(paragraphHeader);

            MigraDocCore.DocumentObjectModel.Tables.Table invoiceTable = document.LastSection.AddTable();
            invoiceTable.TopPadding = 3;
            invoiceTable.BottomPadding = 3;

            invoiceTable.AddColumn(440);
            invoiceTable.AddColumn(40);
            invoiceTable.AddColumn(200);
            invoiceTable.AddColumn(150);

            Row row1 = invoiceTable.AddRow();

            // Sample bank text fills the cells that CreateInvoice fills from Bank.
            row1.Cells[0].AddParagraph().AddFormattedText("АО \"РАЙФФАЙЗЕНБАНК\",Москва", fontSimple);

            Row row2 = invoiceTable.AddRow();
            row2.Height = 20;

            Paragraph paraph2 = row1.Cells[0].AddParagraph();
            paraph2.Format = new ParagraphFormat() { SpaceBefore = 15 };
            paraph2.AddFormattedText("Банк получателя", fontRegularBold);

            // The merges and borders here are the same as in CreateInvoice, so the rendered PDF
            // shows how that layout looks.
            row1.Cells[0].MergeDown = 1;
            row1.Cells[0].Borders = new Borders() { Visible = true };
            row1.Cells[1].AddParagraph().AddFormattedText("БИК", fontRegularBold);
            row1.Cells[1].Borders = new Borders() { Visible = true };
            row1.Cells[2].AddParagraph().AddFormattedText("044525700", fontSimple);
            row1.Cells[2].Borders = new Borders() { Visible = true };

            row2.Cells[1].AddParagraph().AddFormattedText("Сч. №", fontRegularBold);
            row2.Cells[1].Borders = new Borders() { Visible = true };
            row2.Cells[2].AddParagraph().AddFormattedText("30101810200000000700", fontSimple);
            row2.Cells[2].Borders = new Borders() { Visible = true };

            Paragraph paragraphRow1Cell4 = row1.Cells[3].AddParagraph();
            paragraphRow1Cell4.AddFormattedText("KUBASGA1\n70709260\nZ8CI", fontSimple);
            paragraphRow1Cell4.Format = new ParagraphFormat() { Alignment = ParagraphAlignment.Center };
            row1.Cells[3].MergeDown = 1;

            section.AddTextFrame().Height = 1;

            MigraDocCore.DocumentObjectModel.Tables.Table tableInn = document.LastSection.AddTable();
            tableInn.TopPadding = 3;
            tableInn.BottomPadding = 3;

            tableInn.AddColumn(220);
            tableInn.AddColumn(220);
            tableInn.AddColumn(40);
            tableInn.AddColumn(200);
            tableInn.AddColumn(150);

            Row row3 = tableInn.AddRow();
            Paragraph paragraph3_1 = row3.Cells[0].AddParagraph();
            paragraph3_1.AddFormattedText("ИНН", fontSimpleBold);
            paragraph3_1.AddFormattedText("         ");
            paragraph3_1.AddFormattedText("1234567890", fontSimple);
            row3.Cells[0].Borders = new Borders() { Visible = true };
            Paragraph paragraph3_2 = row3.Cells[1].AddParagraph();
            paragraph3_2.AddFormattedText("КПП", fontSimpleBold);
            paragraph3_2.AddFormattedText("         ");
            paragraph3_2.AddFormattedText("123456789", fontSimple);
            row3.Cells[1].Borders = new Borders() { Visible = true };

            Row row4 = tableInn.AddRow();
            row4.Cells[0].AddParagraph().AddFormattedText("ООО \"Jallatix Фармацевтика\"", fontSimple);

            Paragraph paragraphRow2Cell1 = row4.Cells[0].AddParagraph();
            paragraphRow2Cell1.Format = new ParagraphFormat() { SpaceBefore = 15 };
            paragraphRow2Cell1.AddFormattedText("Получатель", fontRegularBold);

            // As in CreateInvoice, the recipient cell spans the two 220-point columns and the
            // account cells span two rows.
            row4.Cells[0].MergeRight = 1;
            row4.Cells[0].Borders = new Borders() { Visible = true };
            row3.Cells[2].AddParagraph().AddFormattedText("Сч. №", fontSimpleBold);
            row3.Cells[2].MergeDown = 1;
            row3.Cells[2].Borders = new Borders() { Visible = true };
            row3.Cells[3].AddParagraph().AddFormattedText("40702810000000000001", fontSimple);
            row3.Cells[3].MergeDown = 1;
            row3.Cells[3].Borders = new Borders() { Visible = true };

            Paragraph paragraphRow3Cell5 = row3.Cells[4].AddParagraph();
            paragraphRow3Cell5.AddFormattedText("В течение 90 дней", fontSimple);
            paragraphRow3Cell5.Format = new ParagraphFormat() { Alignment = ParagraphAlignment.Center };
            row3.Cells[3].MergeDown = 1;
            section.AddTextFrame().Height = 20;

            MigraDocCore.DocumentObjectModel.Shapes.TextFrame textFrame = new MigraDocCore.DocumentObjectModel.Shapes.TextFrame();

            // The party lines use sample text instead of joining UpdStruct fields.
            Paragraph paragraph4 = new Paragraph() { Format = new ParagraphFormat() { SpaceAfter = 5, LineSpacing = 3 } };
            paragraph4.AddFormattedText("Продавец:   ", fontSimpleBold);
            paragraph4.AddFormattedText("ООО \"Jallatix Фармацевтика\", ИНН 1234567890, КПП 123456789, 000000, Россия, Москва, ул. Примерная, д.1:", fontSimple);
            section.Add(paragraph4);

            Paragraph paragraph5 = new Paragraph() { Format = new ParagraphFormat() { SpaceAfter = 5, LineSpacing = 3 } };
            paragraph5.AddFormattedText("Грузоотправитель:   ", fontSimpleBold);
            paragraph5.AddFormattedText("ООО \"Jallatix Фармацевтика\", 000000, Россия, Москва, ул. Примерная, д.1", fontSimple);
            section.Add(paragraph5);

            Paragraph paragraph6 = new Paragraph() { Format = new ParagraphFormat() { SpaceAfter = 5, LineSpacing = 3 } };
            paragraph6.AddFormattedText("Покупатель:   ", fontSimpleBold);
            paragraph6.AddFormattedText($"ООО «Образец Покупателя», ИНН 0987654321, КПП 987654321, 000000, Россия, Город, ул. Тестовая, д.1 , оф. 1", fontSimple);
            section.Add(paragraph6);

            Paragraph paragraph7 = new Paragraph() { Format = new ParagraphFormat() { SpaceAfter = 5, LineSpacing = 3 } };
            paragraph7.AddFormattedText("Грузополучатель:   ", fontSimpleBold);
            paragraph7.AddFormattedText($"ООО «Образец Покупателя», ИНН 0987654321, КПП 987654321, 000000, Россия, Город, ул. Тестовая, д.1 , оф. 1", fontSimple);
            section.Add(paragraph7);


            section.AddTextFrame().Height = 20;

            MigraDocCore.DocumentObjectModel.Tables.Table table_grid8 = section.AddTable();

            table_grid8.AddColumn(400);
            table_grid8.AddColumn(420);

            Row row8 = table_grid8.AddRow();
            Paragraph row8_Cell1 = row8.Cells[0].AddParagraph("Договор № 56721 от 17.07.2024");
            Paragraph row8_Cell2 = row8.Cells[1].AddParagraph("Наименование валюты: RUB - Рубль");

            row8_Cell1.Format = new MigraDocCore.DocumentObjectModel.ParagraphFormat() { Font = fontSimple };
            row8_Cell2.Format = new MigraDocCore.DocumentObjectModel.ParagraphFormat() { Font = fontSimple.Clone(), Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Right };


            MigraDocCore.DocumentObjectModel.Tables.Table table_grid9 = section.AddTable();

            table_grid9.AddColumn(30);
            table_grid9.AddColumn(250);
            table_grid9.AddColumn(90);
            table_grid9.AddColumn(40);
            table_grid9.AddColumn(50);
            table_grid9.AddColumn(80);
            table_grid9.AddColumn(80);
            table_grid9.AddColumn(40);
            table_grid9.AddColumn(80);
            table_grid9.AddColumn(80);
            table_grid9.Borders = new MigraDocCore.DocumentObjectModel.Borders() { Visible = true };

            Row row9 = table_grid9.AddRow();
            row9.Format = new ParagraphFormat() { Alignment = ParagraphAlignment.Center, Font = fontSimple.Clone() };
            row9.Cells[0].AddParagraph("№\nп/п");
            row9.Cells[1].AddParagraph("Наименование товара\n(описание выполненных\nработ, оказанных услуг),\nимущественного права");
            row9.Cells[2].AddParagraph("Код товара");
            row9.Cells[3].AddParagraph("Ед.изм.");
            row9.Cells[4].AddParagraph("Количество");
            row9.Cells[5].AddParagraph("Цена (тариф)\nза единицу\nизмерения");
            row9.Cells[6].AddParagraph("Стоимость товаров\n" + 
                "(работ, услуг),\n"+
                "имущественных прав,\n" +
                "всего");
            row9.Cells[7].AddParagraph("Ставка НДС");
            row9.Cells[8].AddParagraph("Сумма НДС");
            row9.Cells[9].AddParagraph("Стоимость товаров\n" +
                "(работ, услуг),\n" +
                "имущественных\n" +
                "прав, всего с\n" +
                "учетом НДС");

            // The loop runs exactly once, for i = 0, and adds one sample row numbered "1".
            for (int i = 0; i < 1; i++)
            {
                Row row = table_grid9.AddRow();
                row.Format = new ParagraphFormat() { Font = fontSimple.Clone() };
                row.Cells[0].AddParagraph((i+1).ToString()).Format = new ParagraphFormat() { Font = fontSimple.Clone(), Alignment = ParagraphAlignment.Center, SpaceBefore = 5, SpaceAfter = 10 };
                row.Cells[1].AddParagraph("Работы по диагностике медицинского оборудования (Constellation , с/н 0000000000X)").Format = new ParagraphFormat() { Font = fontSimple.Clone() };
                row.Cells[2].AddParagraph("SVC_FEE_VIT_ZN2").Format = new ParagraphFormat() { Font = fontSimple.Clone(), Alignment = ParagraphAlignment.Center };
                row.Cells[3].AddParagraph("шт").Format = new ParagraphFormat() { Font = fontSimple.Clone(), Alignment = ParagraphAlignment.Center };
                row.Cells[4].AddParagraph("1").Format = new ParagraphFormat() { Font = fontSimple.Clone(), Alignment = ParagraphAlignment.Right };
                // The sample amounts agree with each other: 20% of 104 250,00 is 20 850,00, and
                // 104 250,00 + 20 850,00 = 125 100,00, which is the total used again below.
                row.Cells[5].AddParagraph("104 250,00").Format = new ParagraphFormat() { Font = fontSimple.Clone(), Alignment = ParagraphAlignment.Right };
                row.Cells[6].AddParagraph("104 250,00").Format = new ParagraphFormat() { Font = fontSimple.Clone(), Alignment = ParagraphAlignment.Right };
                row.Cells[7].AddParagraph("20%").Format = new ParagraphFormat() { Font = fontSimple.Clone(), Alignment = ParagraphAlignment.Right };
                row.Cells[8].AddParagraph("20 850,00").Format = new ParagraphFormat() { Font = fontSimple.Clone(), Alignment = ParagraphAlignment.Right };
                row.Cells[9].AddParagraph("125 100,00").Format = new ParagraphFormat() { Font = fontSimple.Clone(), Alignment = ParagraphAlignment.Right };
            }

            MigraDocCore.DocumentObjectModel.Tables.Table table10 = section.AddTable();

            table10.AddColumn(660);
            table10.AddColumn(80);
            table10.AddColumn(80);

            Row row10_1 = table10.AddRow();
            row10_1.Format = new ParagraphFormat() { Borders = new Borders() { Visible = false }, SpaceBefore = 10 };
            row10_1.Cells[1].AddParagraph("Всего к оплате").Format = new ParagraphFormat() { Font = fontSimple.Clone(), Alignment = ParagraphAlignment.Right };
            // The bold total and the VAT line repeat the figures from the sample row as text.
            row10_1.Cells[2].AddParagraph("125 100,00").Format = new ParagraphFormat() { Font = fontSimpleBold.Clone(), Alignment = ParagraphAlignment.Right };

            Row row10_2 = table10.AddRow();
            row10_2.Format = new ParagraphFormat() { Borders = new Borders() { Visible = false }, SpaceBefore = 10 };
            row10_2.Cells[1].AddParagraph("В т.ч. НДС").Format = new ParagraphFormat() { Font = fontSimple.Clone(), Alignment = ParagraphAlignment.Right, SpaceBefore = 10 };
            row10_2.Cells[2].AddParagraph("20 850,00").Format = new ParagraphFormat() { Font = fontSimple.Clone(), Alignment = ParagraphAlignment.Right };

            Paragraph paragraph11 = section.AddParagraph();
            paragraph11.AddFormattedText("Всего к оплате: ", fontSimpleBold);
            // The amount in words is written out by hand here, where CreateInvoice calls
            // ConvertToText.
            paragraph11.AddFormattedText("Сто двадцать пять тысяч сто рублей 00 копеек", fontSimpleBold);
            paragraph11.Format = new ParagraphFormat() { SpaceAfter = 25, SpaceBefore = 5 };

            MigraDocCore.DocumentObjectModel.Tables.Table table12 = section.AddTable();
            table12.Format = new ParagraphFormat() { Font = fontRegular.Clone() };

            table12.AddColumn(120);
            table12.AddColumn(5);
            table12.AddColumn(100);
            table12.AddColumn(5);
            table12.AddColumn(160);
            table12.AddColumn(80);
            table12.AddColumn(5);
            table12.AddColumn(100);
            table12.AddColumn(5);
            table12.AddColumn(160);

            Row row12 = table12.AddRow();
            row12.Cells[0].AddParagraph("Руководитель организации");
            row12.Cells[5].AddParagraph("Главный бухгалтер");

            Row row13 = table12.AddRow();
            row13.Cells[2].AddParagraph("(подпись)").Format = new ParagraphFormat() { Borders = new Borders() { Top = new Border() { Visible = true } }, Alignment = ParagraphAlignment.Center };
            row13.Cells[4].AddParagraph("(ф.и.о.)").Format = new ParagraphFormat() { Borders = new Borders() { Top = new Border() { Visible = true } }, Alignment = ParagraphAlignment.Center };
            row13.Cells[7].AddParagraph("(подпись)").Format = new ParagraphFormat() { Borders = new Borders() { Top = new Border() { Visible = true } }, Alignment = ParagraphAlignment.Center };
            row13.Cells[9].AddParagraph("(ф.и.о.)").Format = new ParagraphFormat() { Borders = new Borders() { Top = new Border() { Visible = true } }, Alignment = ParagraphAlignment.Center };

            section.AddTextFrame().Height = 15;
            MigraDocCore.DocumentObjectModel.Tables.Table table14 = section.AddTable();
            table14.Format = new ParagraphFormat() { Font = fontRegular.Clone() };

            table14.AddColumn(120);
            table14.AddColumn(160);
            table14.AddColumn(5);
            table14.AddColumn(100);
            table14.AddColumn(5);
            table14.AddColumn(160);
            table14.AddColumn(200);

            Row row14 = table14.AddRow();
            row14.Cells[0].AddParagraph("Ответственное лицо");

            Row row15 = table14.AddRow();
            row15.Cells[1].AddParagraph("(должность)").Format = new ParagraphFormat() { Borders = new Borders() { Top = new Border() { Visible = true } }, Alignment = ParagraphAlignment.Center };
            row15.Cells[3].AddParagraph("(подпись)").Format = new ParagraphFormat() { Borders = new Borders() { Top = new Border() { Visible = true } }, Alignment = ParagraphAlignment.Center };
            row15.Cells[5].AddParagraph("(ф.и.о.)").Format = new ParagraphFormat() { Borders = new Borders() { Top = new Border() { Visible = true } }, Alignment = ParagraphAlignment.Center };

            row15.Cells[6].AddParagraph("М.П.").Format = new ParagraphFormat() { Alignment = ParagraphAlignment.Center };

            // The file name is the current time as HHmmss, so 14:03:27 gives "140327.pdf". Two
            // runs at the same clock second produce the same name.
            string filePath = Path.Combine(@"C:\Users\user\Desktop\Новая папка (2)\Алкон Доработки 2024 Ноябрь\Счет", DateTime.Now.ToString("HHmmss") + ".pdf");

            // Passing true asks the renderer for Unicode text encoding, which the Cyrillic labels
            // need. RenderDocument has to run before PdfDocument is read and saved.
            var pdfRenderer = new PdfDocumentRenderer(true);
            pdfRenderer.Document = document;
            pdfRenderer.RenderDocument();

            pdfRenderer.PdfDocument.Save(filePath);

            // The saved path is passed to Process.Start.
            Process.Start(filePath);
        }


        /// <summary>
        /// Builds an A4 portrait document to exercise paragraph features such as colour, text, a
        /// bookmark, a character, a date field and a footnote, then renders and saves it. It takes
        /// no input and returns nothing.
        /// </summary>
        public void CreateDocument()
        {
            // Create a new MigraDoc document
            Document document = new Document();
            MigraDocCore.DocumentObjectModel.Section section = document.AddSection();
            section.PageSetup.PageFormat = MigraDocCore.DocumentObjectModel.PageFormat.A4;
            section.PageSetup.Orientation = MigraDocCore.DocumentObjectModel.Orientation.Portrait;
            section.PageSetup.BottomMargin = 10;
            section.PageSetup.TopMargin = 10;

            MigraDocCore.DocumentObjectModel.Tables.Table tableHeader = new MigraDocCore.DocumentObjectModel.Tables.Table();
            var headerRow = tableHeader.Rows.AddRow();

            Paragraph paragraphTest = new MigraDocCore.DocumentObjectModel.Paragraph();
            // The paragraph is added to the section before it is filled. The section holds this
            // same object, so everything added afterwards still appears in the output; an empty
            // paragraph follows it.
            section.Add(paragraphTest);

            section.AddParagraph();

            // The colour is given as CMYK percentages: cyan 100, magenta 30, yellow 20, black 50.
            paragraphTest.Format.Font.Color = Color.FromCmyk(100, 30, 20, 50);
            MigraDocCore.DocumentObjectModel.Text text = new MigraDocCore.DocumentObjectModel.Text("text");
            // "text" appears twice, once added with AddText and once through the separate Text
            // object on the next line.
            paragraphTest.AddText("text");
            paragraphTest.Add(text);
            paragraphTest.AddBookmark("Bookmark");
            paragraphTest.AddChar('c');
            // The argument to AddDateField is the field's format string, not a date value.
            paragraphTest.AddDateField("10.10.2010");
            paragraphTest.AddFootnote("Footnote");

            // Create a renderer and prepare (=layout) the document
            PdfDocumentRenderer renderer = new PdfDocumentRenderer(true);
            // The renderer is created with Unicode encoding and given the document. RenderDocument
            // must finish before PdfDocument is saved.
            renderer.Document = document;

            renderer.RenderDocument();

            // Save the document...
            renderer.PdfDocument.Save(@"filePath");




            // Requests Unicode encoding (the port has no option to embed the whole font file). The
            // font object is not used afterwards.
            PdfSharpCore.Drawing.XPdfFontOptions fontOptions = new PdfSharpCore.Drawing.XPdfFontOptions(PdfSharpCore.Pdf.PdfFontEncoding.Unicode);
            PdfSharpCore.Drawing.XFont fonttest = new PdfSharpCore.Drawing.XFont("Times New Roman", 12, PdfSharpCore.Drawing.XFontStyle.Regular, fontOptions);


            Document doc = new Document();
        }
    }
}
