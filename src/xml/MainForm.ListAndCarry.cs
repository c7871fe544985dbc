/*
 * Builds the record list for one year, month and kind from the XML document, and carries records
 * forward into the next month or into the following year. ListVid reads the shared selection
 * fields NGod, NMes and NAkt and the sort fields Kolonka and Sort0 to Sort5. It fills listView1
 * and the status bar, recomputes the plan and actual totals, and checks the year's menu item.
 * ZapPer moves the one selected record and ZapPerMes moves every record of the shown list; both
 * set strS before calling ZapPerenos, which clones that record into the destination month and
 * saves the document. For December both callers first run HistPerYear, which finds or creates the
 * next year and stores its index in HistPerNewYear, and afterwards they switch the view to the
 * destination and call ListVid again. PerMes tells ZapPerenos whether it serves a single move with
 * dialogs (0) or a bulk move with counters (1).
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Collections;
using System.Globalization;
using System.Media;

namespace xml
{      
	public partial class MainForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Reads doc as a fixed tree: the root's first child holds years, each year holds months by
        /// index, each month holds the two record lists by kind index, and record fields are read
        /// by attribute position rather than by name.
        /// </summary>
        public void ListVid() 
        {
            // параметры:
            // NGod = год, NMes = месяц, NAkt = 0 доход/1 расход
            // Kolonka = номер столбца сортировки
            // Sort0 = сортировка столбца Дата, Sort1 = сортировка столбца 
            // Sort3 = сортировка столбца План, Sort4 = сотртировка столбца Факт

            int god = NGod;
            int mes = NMes;
            int akt = NAkt;

            // The tab at the month's index is selected, so tab order follows month indexes 0 to
            // 11.
            tabControl1.SelectedIndex = NMes;

            // Only kinds 0 and 1 set the button text; any other NAkt leaves the previous text in
            // place.
            if (akt == 0) 
            {
                button1.Text = myL[29].ToString();
            }
            if (akt == 1) 
            {
                button1.Text = myL[28].ToString();
            }

            // The current kind's pair is refilled by the record loop and the opposite kind's
            // actual by the pass after it; if the shown list is empty, all four stay zero.
            DohPlan = 0;
            DohReal = 0;
            RashPlan = 0;
            RashReal = 0;
	  
            // Year totals for the selected year only, filled by the loop below from the month
            // attributes.
            DohRealYear = 0;
            RashRealYear = 0;

            // количество записей в файле data
            int kol0 = 0;
            // колическтво записей в фаайле data, за текущий год
            int kolgod = 0;
            // колическтво записей в фаайле data, за текущий год
            int kolmes = 0;

            // расчитать объем дохода и расхода для текущего года
            listView1.Items.Clear();

            // For every year j and month k, month attributes 0 and 1 are parsed as
            // invariant-culture numbers and added to grand totals over all years, and also to the
            // year totals when j is the selected year. If the selected year has two months with
            // attribute 0 equal to 100 and 50, DohRealYear ends at 150.
            XmlNode childnode0 = doc.DocumentElement.ChildNodes[0];
            double realzatotpodohod = 0;
            double realzatotpoprihod = 0;
            for (int j=0; j < childnode0.ChildNodes.Count; j++) 
            { 
                XmlNode childnodeGod = doc.DocumentElement.ChildNodes[0].ChildNodes[j];
                for (int k=0; k < childnodeGod.ChildNodes.Count; k++) 
                {
                    // учёт за сам год:
                    if (j == god) 
                    {
                        DohRealYear = DohRealYear + Double.Parse(childnodeGod.ChildNodes[k].Attributes[0].Value, CultureInfo.InvariantCulture);
                          
                        realzatotpodohod = realzatotpodohod + 
                            Double.Parse(childnodeGod.ChildNodes[k].Attributes[0].Value, CultureInfo.InvariantCulture);

                        RashRealYear = RashRealYear + Double.Parse(childnodeGod.ChildNodes[k].Attributes[1].Value, CultureInfo.InvariantCulture);

                        realzatotpoprihod = realzatotpoprihod + 
                            Double.Parse(childnodeGod.ChildNodes[k].Attributes[1].Value, CultureInfo.InvariantCulture);

                    } 
                    else 
                    {
                        realzatotpodohod = realzatotpodohod + 
                            Double.Parse(childnodeGod.ChildNodes[k].Attributes[0].Value, CultureInfo.InvariantCulture);

                        realzatotpoprihod = realzatotpoprihod + 
                            Double.Parse(childnodeGod.ChildNodes[k].Attributes[1].Value, CultureInfo.InvariantCulture);

                    }
                    // Record counts come from the sizes of the month's two lists: kol0 sums all
                    // years, kolgod only the selected year and kolmes only the selected month.
                    int doh = childnodeGod.ChildNodes[k].ChildNodes[0].ChildNodes.Count;
                    int rash = childnodeGod.ChildNodes[k].ChildNodes[1].ChildNodes.Count;
                    kol0 = kol0 + doh + rash;
                    if (j == god) 
                    {
                        kolgod = kolgod + doh + rash;
                    }
                    if ((j == god)&&(k == mes)) 
                    {
                        kolmes = kolmes + doh + rash;
                    }

                } 
                childnodeGod = null;
            }

            // childnode is the list actually shown: selected year, month and kind.
            XmlNode childnode = doc.DocumentElement.ChildNodes[0].ChildNodes[god].ChildNodes[mes].ChildNodes[akt];
            string zapisei = childnode.ChildNodes.Count.ToString();
            // Panels 0 to 3 show record counts (all, year, month, this list), panels 5 and 6 the
            // grand attribute totals, panel 7 their difference; each tooltip text comes from myL.
            statusBar1.Panels[0].Text = kol0.ToString();
            statusBar1.Panels[0].ToolTipText = myL[203].ToString(); 

            statusBar1.Panels[1].Text = kolgod.ToString();
            statusBar1.Panels[1].ToolTipText = myL[204].ToString(); 

            statusBar1.Panels[2].Text = kolmes.ToString();
            statusBar1.Panels[2].ToolTipText = myL[205].ToString(); 

            statusBar1.Panels[3].Text = zapisei;  
            statusBar1.Panels[3].ToolTipText = myL[206].ToString(); 

            statusBar1.Panels[4].ToolTipText = myL[207].ToString(); 

            statusBar1.Panels[5].ToolTipText = myL[208].ToString(); 
            statusBar1.Panels[5].Text = realzatotpodohod.ToString("n", CultureInfo.InvariantCulture);

            statusBar1.Panels[6].ToolTipText = myL[209].ToString(); 
            statusBar1.Panels[6].Text = realzatotpoprihod.ToString("n", CultureInfo.InvariantCulture);

            statusBar1.Panels[7].ToolTipText = myL[210].ToString();
            // With grand totals 1500 and 400 the panel shows "1,100.00", because the "n" format
            // with the invariant culture adds a thousands separator and two decimals.
            double itog = (realzatotpodohod - realzatotpoprihod);
            statusBar1.Panels[7].Text = itog.ToString("n", CultureInfo.InvariantCulture);

            // месяца:
            ArrayList mesa = new ArrayList();
            // mesa holds myL[16] through myL[29], fourteen entries: indexes 0 to 11 serve as month
            // names, looked up by mes and by record attribute 6, and 12 and 13 as the label for
            // kind 0 and kind 1.
            for (int i=16; i <= 29; i++) 
            {
                mesa.Add(myL[i]);
            }

            // The year name is the year node's first attribute; it is also parsed as a number when
            // carrying into a new year.
            string NazvanieGoda = doc.DocumentElement.ChildNodes[0].ChildNodes[NGod]
                .Attributes[0].InnerText;

            string NazvanieMesaca = mesa[mes].ToString();

            string iniFren = doc.DocumentElement.ChildNodes[0].ChildNodes[NGod]
                .Attributes["komment"].InnerText;

            string Plan = "";

            if (akt == 0) 
            {
                Plan = mesa[12].ToString();
            } 
            else 
            {
                Plan = mesa[13].ToString();
            }

            // Panel 4 reads "year / month / kind label".
            statusBar1.Panels[4].Text = NazvanieGoda+" / "+NazvanieMesaca+" / "+Plan;
            

            // Everything below runs only for a non-empty list; an empty list leaves listView1
            // cleared.
            if (childnode.HasChildNodes) 
            {
                // MaxDate holds one integer sort key per record and AllItem the record's position
                // in childnode; Array.Sort(keys, items) later reorders AllItem in step with the
                // keys.
                int count = childnode.ChildNodes.Count;
                int[] MaxDate = new Int32[count];
                int[] AllItem = new Int32[count];
                for (int i=0;i < childnode.ChildNodes.Count; i++)
                {

                    // Column 0 sorts by attribute 5, which is also the group key for subtotal rows
                    // and the record's image index.
                    if (Kolonka == 0) 
                    {
                        int IDDate = Int32.Parse(childnode.ChildNodes[i].Attributes[5].Value);
                        MaxDate[i] = IDDate;
                        AllItem[i] = i;
                    }

                    // Column 1 sorts by attribute 1 parsed as an integer.
                    if (Kolonka == 1) 
                    {
                        int IDClass = Int32.Parse(childnode.ChildNodes[i].Attributes[1].Value);
                        MaxDate[i] = IDClass;
                        AllItem[i] = i;
                    }

                    // Money keys are scaled by 100 and rounded so two decimals survive in an int:
                    // a plan of 12.5 gives 1250, 12.49 gives 1249.
                    if (Kolonka == 3) 
                    {
                        double PlanDb = Double.Parse(childnode.ChildNodes[i].Attributes[3].Value, CultureInfo.InvariantCulture);
                        double PlanDb100 = PlanDb * 100;
                        int Plan100 = (int)Math.Round(PlanDb100);

                        MaxDate[i] = Plan100;
                        AllItem[i] = i;
                    }

                    if (Kolonka == 4) 
                    {
                        double FaktDb = Double.Parse(childnode.ChildNodes[i].Attributes[4].Value, CultureInfo.InvariantCulture);
                        double FaktDb100 = FaktDb * 100;
                        int Fakt100 = (int)Math.Round(FaktDb100);

                        MaxDate[i] = Fakt100;
                        AllItem[i] = i;
                    }

                    // Column 5 sorts by the signed remainder in hundredths: plan 100 and actual
                    // 30.25 give (10000 - 3025) = 6975.
                    if (Kolonka == 5) 
                    {
                        double PlanDb = Double.Parse(childnode.ChildNodes[i].Attributes[3].Value, CultureInfo.InvariantCulture);
                        double PlanDb100 = PlanDb * 100;
                        double FaktDb = Double.Parse(childnode.ChildNodes[i].Attributes[4].Value, CultureInfo.InvariantCulture);
                        double FaktDb100 = FaktDb * 100;
                        double Bal = (PlanDb100-FaktDb100);
                        int Bal100 = (int)Math.Round(Bal);

                        MaxDate[i] = Bal100;
                        AllItem[i] = i;
                    }

                }
                // Sorting is ascending; Array.Sort is not stable, so records with equal keys need
                // not keep their document order.
                Array.Sort(MaxDate, AllItem);
                // The date column is reversed when its flag is 0, the other columns when their
                // flag is 1.
                if (Kolonka == 0 && Sort0 == 0) 
                {
                    Array.Reverse(MaxDate);
                    Array.Reverse(AllItem);
                }

                if (Kolonka == 1 && Sort1 == 1) 
                {
                    Array.Reverse(MaxDate);
                    Array.Reverse(AllItem);
                }

                if (Kolonka == 3 && Sort3 == 1) 
                {
                    Array.Reverse(MaxDate);
                    Array.Reverse(AllItem);
                }

                if (Kolonka == 4 && Sort4 == 1) 
                {
                    Array.Reverse(MaxDate);
                    Array.Reverse(AllItem);
                }

                if (Kolonka == 5 && Sort5 == 1) 
                {
                    Array.Reverse(MaxDate);
                    Array.Reverse(AllItem);
                }


                string strN = "";
                string strD = "";
                string strK = "";
                string strP = "";

                int Datanomer = 0;

                bool ProbItem = false;

                // Seeding the group key from the first sorted record keeps the first record from
                // emitting a subtotal row ahead of itself.
                int StartDatanomer = Int32.Parse(childnode.ChildNodes[AllItem[0]].Attributes[5].Value);
                double StartPrib = 0;


                // Each pass adds one record row, in sorted order, plus any subtotal rows the date
                // grouping calls for.
                for (int i=0;i < AllItem.Length; i++) 
                {
                    // strS is the record's index inside childnode; it becomes the row's Tag, which
                    // ZapPer parses back to find the record.
                    int strS = AllItem[i];

                    strN = childnode.ChildNodes[strS].Attributes[0].Value;
                    strD = childnode.ChildNodes[strS].Attributes[1].Value;
                    strK = childnode.ChildNodes[strS].Attributes[2].Value;

                    // сумма плана:
                    string str1 = childnode.ChildNodes[strS].Attributes[3].Value;
                    double plan = Double.Parse(str1, CultureInfo.InvariantCulture);

                    // сумма факта:
                    strP = childnode.ChildNodes[strS].Attributes[4].Value;
                    string str2 = childnode.ChildNodes[strS].Attributes[5].Value;
                    double fakt = Double.Parse(strP, CultureInfo.InvariantCulture);

                    // остаток:
                    double ostat = plan - fakt;

                    // дата платежа:
                    int datap = Int32.Parse(str2, CultureInfo.InvariantCulture);
                    // An empty attribute 6 gives -1 and no month prefix; otherwise the value must
                    // be a valid index into mesa.
                    string datapp = childnode.ChildNodes[strS].Attributes[6].Value;
                    Datanomer = -1;
                    if (datapp != "") {
                        Datanomer = Int32.Parse(datapp);
                    }

                    // Plan and actual totals of the shown kind are summed from every record in the
                    // list.
                    if (akt == 0) 
                    {
                        DohPlan = DohPlan + plan;
                        DohReal = DohReal + fakt;
                    }
                    if (akt == 1) 
                    {
                        RashPlan = RashPlan + plan;
                        RashReal = RashReal + fakt;
                    }

                    // Only when sorted by date, rows are grouped by attribute 5. A change of key
                    // first inserts a subtotal row tagged "+" with the previous group's actual sum
                    // in the actual column, then restarts the sum with the current record. Keys 3,
                    // 3, 5 with actuals 10, 20, 7 give: record, record, subtotal 30.00, record,
                    // then the trailing subtotal 7.00.
                    if (Kolonka == 0) 
                    {
                        int IDZnachDate = Int32.Parse(str2);
                        if (StartDatanomer != IDZnachDate) { 

                            ListViewItem item1 = new ListViewItem("");
                            item1.Tag = "+";
                            item1.UseItemStyleForSubItems = false;
                            listView1.Items.Add(item1);
                            item1.SubItems.Add("");
                            item1.SubItems.Add("");
                            item1.SubItems.Add("");
                            item1.SubItems.Add(StartPrib.ToString("n", CultureInfo.InvariantCulture),
                                Color.Black,Color.LightGoldenrodYellow,this.Font);
                            item1.SubItems.Add("");

                            StartPrib = Double.Parse(strP, CultureInfo.InvariantCulture);
                            StartDatanomer = Int32.Parse(str2, CultureInfo.InvariantCulture);
                            item1 = null;

                        } else {
                            StartPrib = StartPrib + Double.Parse(strP, CultureInfo.InvariantCulture);
                        }
                        // The last record raises ProbItem so a final subtotal row follows it,
                        // after the record row is added.
                        if (i == AllItem.Length-1) 
                        {
                            ProbItem = true;
                        }
                    }

                    // Removing the minus sign and taking Math.Abs both leave the magnitude: plan
                    // 100 and actual 130 give -30, shown as 30.00.
                    string Balstr = ostat.ToString(CultureInfo.InvariantCulture);
                    string Balstr2 = Balstr.Replace("-", "");
                    ostat = Double.Parse(Balstr2, CultureInfo.InvariantCulture);

                    ostat = Math.Abs(ostat);

                    int bal = 0;
                    // bal marks a fully met plan (plan not above actual); it swaps the remainder
                    // cell to white text on a dark background.
                    if (plan <= fakt) 
                    {
                        bal = 1;
                    }

                    // Each kind has its own image list; its image count bounds the image index
                    // taken from attribute 5.
                    int custtype = 0;
                    if (akt == 0) 
                    {
                        listView1.SmallImageList = imageList1;
                        custtype = imageList1.Images.Count;
                    }
                    if (akt == 1)
                    {
                        listView1.SmallImageList = imageList2;
                        custtype = imageList2.Images.Count;
                    }

                    // A record with a month in attribute 6 gets that month's name as a prefix to
                    // its attribute 2 text.
                    string HistDateZnach = "";
                    if (Datanomer > -1)
                    {
                        string OldMonth = mesa[Datanomer].ToString();
                        // Names longer than three characters are cut to three and marked with a
                        // dot, so a six-letter name shows as its first three letters plus "." in
                        // brackets; shorter names appear whole.
                        if (OldMonth.Length > 3) {
                            HistDateZnach = OldMonth.Substring(0,3);
                            HistDateZnach = "["+HistDateZnach+".] ";
                        } else 
                            if (OldMonth.Length <= 3) {
                            HistDateZnach = "["+OldMonth+"] ";
                        } else {
                            HistDateZnach = "["+OldMonth+"] ";
                        }
                    }

                    // An image index past the end of the list falls back to image 0.
                    if (datap >= custtype)
                    {
                        datap = 0;
                    }
                    // Record rows carry their numeric position as Tag, subtotal rows carry "+",
                    // which is how ZapPer tells them apart.
                    ListViewItem item = new ListViewItem("",datap);
                    item.Tag = strS;
                    item.UseItemStyleForSubItems = false;
                    listView1.Items.Add(item);
                    // Columns after the image are attribute 1, prefix plus attribute 2, plan and
                    // actual as stored text, and the formatted remainder. When attribute 0 is "1"
                    // the text is black with a green background for kind 0 (coral for kind 1),
                    // otherwise gray on white; the remainder uses dark green for kind 0 and dark
                    // red for kind 1.
                    if (akt == 0) 
                    {
                        if (strN == "1")
                        {
                            item.SubItems.Add(strD,Color.Black,Color.DarkSeaGreen,this.Font);
                        } else 
                        {
                            item.SubItems.Add(strD,Color.Gray,Color.White,this.Font);
                        }
                        if (strN == "1")
                        {
                            item.SubItems.Add(HistDateZnach+strK,Color.Black,Color.White,this.Font);
                        } else 
                        {
                            item.SubItems.Add(HistDateZnach+strK,Color.Gray,Color.White,this.Font);
                        }
                        if (strN == "1")
                        {
                            item.SubItems.Add(str1,Color.Black,Color.DarkSeaGreen, this.Font);
                        } else {
                            item.SubItems.Add(str1,Color.Gray,Color.White,this.Font);
                        }
                        if (strN == "1")
                        {
                            item.SubItems.Add(strP,Color.Black,Color.DarkSeaGreen, this.Font);
                        } else {
                            item.SubItems.Add(strP,Color.Gray,Color.White,this.Font);
                        }
                        if (bal == 0)
                        {
                            item.SubItems.Add(ostat.ToString("n", CultureInfo.InvariantCulture),
                                Color.DarkGreen,Color.White, this.Font);
                        } else {
                            item.SubItems.Add(ostat.ToString("n", CultureInfo.InvariantCulture),
                                Color.White,Color.DarkGreen, this.Font);
                        }
                    } else {
                        if (strN == "1")
                        {
                            item.SubItems.Add(strD,Color.Black,Color.LightCoral, this.Font);
                        } else 
                        {
                            item.SubItems.Add(strD,Color.Gray,Color.White,this.Font);
                        }
                        if (strN == "1")
                        {
                            item.SubItems.Add(HistDateZnach+strK,Color.Black,Color.White,this.Font);
                        } else 
                        {
                            item.SubItems.Add(HistDateZnach+strK,Color.Gray,Color.White,this.Font);
                        }
                        if (strN == "1")
                        {
                            item.SubItems.Add(str1,Color.Black,Color.LightCoral, this.Font);
                        } else {
                            item.SubItems.Add(str1,Color.Gray,Color.White,this.Font);
                        }
                        if (strN == "1")
                        {
                            item.SubItems.Add(strP,Color.Black,Color.LightCoral, this.Font);
                        } else {
                            item.SubItems.Add(strP,Color.Gray,Color.White,this.Font);
                        }
                        if (bal == 0)
                        {
                            item.SubItems.Add(ostat.ToString("n", CultureInfo.InvariantCulture),
                                Color.DarkRed,Color.White, this.Font);
                        } else {
                            item.SubItems.Add(ostat.ToString("n", CultureInfo.InvariantCulture),
                                Color.White,Color.DarkRed, this.Font);
                        }
                    }
                    item = null;

 
                    // This trailing subtotal is added only once, after the last record, and holds
                    // the last group's sum.
                    if (ProbItem) 
                    {
                        ListViewItem item2 = new ListViewItem("");
                        item2.Tag = "+";
                        item2.UseItemStyleForSubItems = false;
                        listView1.Items.Add(item2);
                        item2.SubItems.Add("");
                        item2.SubItems.Add("");
                        item2.SubItems.Add("");
                        item2.SubItems.Add(StartPrib.ToString("n", CultureInfo.InvariantCulture),
                            Color.Black,Color.LightGoldenrodYellow,this.Font);
                        item2.SubItems.Add("");
                        StartPrib = Double.Parse(strP, CultureInfo.InvariantCulture);
                        StartDatanomer = Int32.Parse(str2, CultureInfo.InvariantCulture);
                        item2 = null;
                    }

                    strP = null;
                    str2 = null;
                    str1 = null;
                    strK = null;
                    strD = null;
                    strN = null;
                    // A full garbage collection, with a wait for finalizers, is forced after every
                    // row.
                    System.GC.Collect();
                    System.GC.WaitForPendingFinalizers();
                    System.GC.Collect();
                }
                AllItem = null;
                MaxDate = null;
                childnode = null;

                // Подправить реальные затраты в этом месяце по плану, перебирая файл биллинга:

                // перебор файла data
                int akt2 = 0;
                // akt2 is the opposite kind in the same month.
                if (akt == 0)
                { akt2 = 1; } else { akt2 = 0; }

                // The actuals (attribute 4) of the opposite list are summed and replace its total,
                // so after ListVid both the income and the expense actual of this month are set.
                // This runs only when the shown list has records.
                XmlNode childnodeS1 = doc.DocumentElement.ChildNodes[0].ChildNodes[god].ChildNodes[mes].ChildNodes[akt2];
                double YaSumm = 0;
                for (int i=0; i < childnodeS1.ChildNodes.Count; i++)
                {
                    string YaFakt = childnodeS1.ChildNodes[i].Attributes[4].Value;
                    YaSumm = YaSumm + Double.Parse(YaFakt, CultureInfo.InvariantCulture);
                }
                if (akt == 0)
                {
                    RashReal = YaSumm;
                } else {
                    DohReal = YaSumm;
                }
                childnodeS1 = null;
            }
            mesa = null;


            // нарисовать сетку:
            base.Invalidate(); 

            // пометить пункт меню разделов
            for (int i=0;i < mainMenu1.MenuItems[menuMN].MenuItems.Count; i++) 
            {
                // The submenu item whose index equals the year index is checked and all others are
                // cleared.
                if (i == god) {
                    mainMenu1.MenuItems[menuMN].MenuItems[i].Checked = true;
                } else {
                    mainMenu1.MenuItems[menuMN].MenuItems[i].Checked = false;
                }
            }
            // A further forced collection after the whole rebuild.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            System.GC.Collect();
        }




        /// <summary>
        /// Copies record strS of the current list into the next month as a new record carrying only
        /// the unpaid remainder, and records the move in a child "mov" element. It reads NGod,
        /// NMes, NAkt, strS, PerMes, HistPerMes and HistPerNewYear and updates the bulk counters;
        /// the source record is left unchanged.
        /// </summary>
        public void ZapPerenos() 
        {
            // сделать перенос выбранной записи на месяц вперёд
            // если она фактическая, то с галочкой факта.

            // метка месяца, из которого переносят
            XmlNode childnodeS0 = doc.DocumentElement.ChildNodes[0].ChildNodes[NGod].ChildNodes[NMes].ChildNodes[NAkt];
            // метка месяца, куда переносят
            int mes2 = NMes;
            // mes2 is the destination month within the same year; callers keep HistPerNewYear at
            // -1 only when NMes is below 11.
            mes2++;

            // в случае перехода на новый год, перенести на новый год:
            int God2 = 0;
            int Mes2 = 0;
            // HistPerNewYear of -1 means the same year and the next month; any other value is a
            // year index and the destination becomes that year's month 0.
            if (HistPerNewYear == -1)
            {
                God2 = NGod;
                Mes2 = mes2;
            } else {
                God2 = HistPerNewYear;
                Mes2 = 0;
            }

            // Destination list of the same kind.
            XmlNode childnodeS2 = doc.DocumentElement.ChildNodes[0].ChildNodes[God2].ChildNodes[Mes2].ChildNodes[NAkt];


            // сумма плана::
            double plan = Double.Parse(childnodeS0.ChildNodes[strS].Attributes[3].Value, 
                CultureInfo.InvariantCulture);
            // сумма факта:
            double fakt = Double.Parse(childnodeS0.ChildNodes[strS].Attributes[4].Value, 
                CultureInfo.InvariantCulture);
            // остаток:
            double ostat = plan - fakt;
            // The remainder is clamped at zero: plan 100 with actual 130 gives 0, plan 100 with
            // actual 40 gives 60.
            if (ostat < 0) 
            {
                ostat = 0;
            }

            // с проверкой, если запись произведена полностью, то и переносить не надо.
            int ProisxodPerewod = 0;
            // In bulk mode a record with no remainder is skipped and counted in HistNePerMesKol; a
            // single move proceeds even at zero.
            if (PerMes == 1) 
            {
                if (ostat == 0) 
                {
                    ProisxodPerewod = 0;
                    HistNePerMesKol++;
                } 
                else 
                {
                    ProisxodPerewod = 1;
                }
            }
            else 
            {
                ProisxodPerewod = 1;
            }

            if (ProisxodPerewod == 1) 
            {


                // datap is the source month index, stored in attribute 6 of the copy if that is
                // empty.
                int datap = NMes;

                // дата объекта
                XmlNode childYearObj4 = doc.DocumentElement.ChildNodes[0].ChildNodes[NGod];
                // Year labels have the form "name (attribute 1)" for the source year and for the
                // destination year.
                string NazvanieGoda4 = childYearObj4.Attributes[0].Value;
                string KomGoda4 = childYearObj4.Attributes[1].Value;
                string NazvanieGodaKom4 = NazvanieGoda4 + " (" + KomGoda4 + ")";
                childYearObj4 = null;

                XmlNode childYearObj5 = doc.DocumentElement.ChildNodes[0].ChildNodes[God2];
                string NazvanieGoda5 = childYearObj5.Attributes[0].Value;
                string KomGoda5 = childYearObj5.Attributes[1].Value;
                string NazvanieGodaKom5 = NazvanieGoda5 + " (" + KomGoda5 + ")";
                childYearObj5 = null;

                // Clone is a deep copy, so the copy keeps the source's child elements, including
                // any earlier "mov" entries, until they are removed below.
                XmlNode childnodeS3 = childnodeS0.ChildNodes[strS].Clone();



                // перенести;
                childnodeS3.Attributes[1].Value = "1";
                // запишем остаток как план
                childnodeS3.Attributes[3].Value = ostat.ToString("n", CultureInfo.InvariantCulture);
                // факт = 0
                double prof = 0;
                childnodeS3.Attributes[4].Value = prof.ToString("n", CultureInfo.InvariantCulture);
            
                // проверим и запишем дату пренесения записи
                if (childnodeS3.Attributes[6].Value == "") 
                {
                    childnodeS3.Attributes[6].Value = datap.ToString();
                }
                // проверим и запишем дату созданного объекта
                if (childnodeS3.Attributes[7].Value == "") 
                {
                    childnodeS3.Attributes[7].Value = NazvanieGodaKom5.ToString();
                }

            // если такого объекта (platform) в текущем году ещё не было, то записать:
                int datasozd = 1;

                // The copy is added only if no record in the destination list has the same
                // attribute 8 value; a match sets datasozd to 0 and stops the search.
                int childnodeS4 = childnodeS2.ChildNodes.Count;

                string shatb = childnodeS3.Attributes[8].Value;

                if (childnodeS4 > 0) 
                {
                    for (int i=0; i < childnodeS4; i++)
                    {
                        string shatb2 = childnodeS2.ChildNodes[i].Attributes[8].Value;
                        if (shatb2 == shatb)
                        {
                            datasozd = 0;
                            break;
                        }
                    }
                }
 
                if (datasozd == 1) 
                {
                    // A single move asks whether to keep the history; the answer No strips every
                    // child of the copy. A bulk move uses the one answer stored in HistPerMes by
                    // ZapPerMes, stripping when it is 0.
                    if (PerMes == 0) 
                    {
                        DialogResult Otvet = System.Windows.Forms.MessageBox.Show(myL[109].ToString(), myL[106].ToString(), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (Otvet == DialogResult.No) 
                        {
                            if (childnodeS3.HasChildNodes) 
                            {
                                // The loop runs once per child and always removes the first one,
                                // so all children are removed.
                                for (int i2 = childnodeS3.ChildNodes.Count; i2 > 0; i2--) 
                                {
                                    childnodeS3.RemoveChild(childnodeS3.ChildNodes[0]);
                                }
                            }
                        }
                    } else if ((PerMes == 1)&&(HistPerMes == 0)) 
                    {
                        if (childnodeS3.HasChildNodes) 
                        {
                            for (int i2 = childnodeS3.ChildNodes.Count; i2 > 0; i2--) 
                            {
                                childnodeS3.RemoveChild(childnodeS3.ChildNodes[0]);
                            }
                        }
                    }

                    // сделаем пометку, откуда пришёл факт и когда
                    XmlElement elloc = doc.CreateElement("mov");
        
                    // The timestamp uses local time without zero padding, so a minute value of
                    // seven appears as "7". The "mov" element then stores source month index and
                    // year label and destination month index and year label, with destination
                    // month "0" on a move into a new year.
                    DateTime db = DateTime.Now;
                    int Day = db.Day;
                    int Month = db.Month;
                    int Year = db.Year;
                    int Hours = db.Hour;
                    int Minutes = db.Minute;
                    string date ="";
                    date = Year.ToString()+"-"+Month.ToString()+"-"+Day.ToString()+" "+
                        Hours.ToString()+":"+Minutes.ToString();
                    elloc.SetAttribute("d",date);        
                
                    string m1 = NMes.ToString();
                    elloc.SetAttribute("m1",m1);        
                
                    string g1 = NazvanieGodaKom4;
                    elloc.SetAttribute("g1",g1);        
                
                    string m2 = mes2.ToString();
                    if (HistPerNewYear != -1)
                    {
                        m2 = "0";
                    }
                    elloc.SetAttribute("m2",m2);        

                    string g2 = NazvanieGodaKom5;
                    elloc.SetAttribute("g2",g2);        
    
                    childnodeS3.AppendChild(elloc);            
                    elloc = null;

                    // The document is saved to filebase after every added record, so a bulk move
                    // saves once per moved record.
                    childnodeS2.AppendChild(childnodeS3);
                    
                    doc.Save(filebase);
                    // A single move reports success in a dialog; a bulk move counts it in
                    // HistPerMesKol.
                    if (PerMes == 0) 
                    {
                        string MesText = myL[107].ToString();
                        string MesText2 = myL[106].ToString();
                        System.Windows.Forms.MessageBox.Show(MesText, MesText2, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    } else if (PerMes == 1) {
                        HistPerMesKol++;
                    }
                } 
                else 
                {
                    // A duplicate is either reported in a dialog or counted in HistPerRanMesKol,
                    // and nothing is written.
                    if (PerMes == 0) {
                        string MesText3 = myL[108].ToString();
                        string MesText4 = myL[106].ToString();
                        System.Windows.Forms.MessageBox.Show(MesText3, MesText4, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    } else if (PerMes == 1) {
                        HistPerRanMesKol++;
                    }
                }
            } 
            childnodeS0 = null;
            childnodeS2 = null;
        }

        /// <summary>
        /// Moves every record of the shown list to the next month, asking about history once and
        /// then reporting three counts. Nothing happens while listView1 is empty.
        /// </summary>
        public void ZapPerMes(Object obj, EventArgs ea) 
        {
            int cl = listView1.Items.Count;
            if (cl > 0) {
                PerMes = 1;
                HistPerMesKol = 0;
                HistNePerMesKol = 0;
                HistPerRanMesKol = 0;

                int proisxodPerehod = 0;
                // Months 0 to 10 move within the same year; December (index 11) needs the year
                // check below.
                if (NMes < 11) 
                {
                    proisxodPerehod = 1;
                } 
                else 
                {
                    // проверка для декабря - новый год или второй декабрь:
                    DateTime cursdt0 = DateTime.Now;
                    // The year name is parsed as an integer and must be below the current calendar
                    // year plus one, so only a year no later than the current one may roll over;
                    // otherwise a message is shown and nothing moves.
                    int mg0 = cursdt0.Year;
                    int mg1 = mg0+1;

                    XmlNode childnode4X = doc.DocumentElement.ChildNodes[0].ChildNodes[NGod];
                    int ygod = Int32.Parse(childnode4X.Attributes[0].Value);
                    childnode4X = null;
                    if (ygod < mg1) 
                    { 
                        HistPerYear();
                        proisxodPerehod = 1;
                    } 
                    else 
                    {
                        proisxodPerehod = 0;
                        string MesText=myL[106].ToString();
                        string MesText2=myL[130].ToString() + "\n" + myL[131].ToString();
                        System.Windows.Forms.MessageBox.Show(MesText2, MesText, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }

                if (proisxodPerehod == 1) 
                {
                    // перенести во след месяц с отсечкой &значения
                    XmlNode nodeN = doc.DocumentElement.ChildNodes[0].ChildNodes[NGod].ChildNodes[NMes].ChildNodes[NAkt];
                    // The history question is asked once, only when the list has records, and
                    // stored in HistPerMes for every ZapPerenos call.
                    int kolich = nodeN.ChildNodes.Count;
                    if (kolich > 0) 
                    {
                        DialogResult Otvet = MessageBox.Show(myL[109].ToString(), myL[106].ToString(), 
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (Otvet == DialogResult.No) 
                        {
                            HistPerMes = 0;
                        } 
                        else 
                        {
                            HistPerMes = 1;
                        }
                    }
                    // kolich is read before the loop; ZapPerenos adds only to the destination
                    // list, so source positions 0 to kolich-1 stay valid throughout.
                    for (int i=0; i < kolich; i++) 
                    {
                        strS = i;
                        ZapPerenos();
                    }

                    // The view follows the records: month 0 of the target year after a year
                    // rollover, the next month otherwise.
                    if (HistPerNewYear > -1) 
                    {
                        NGod = HistPerNewYear;
                        NMes = 0;
                    }
                    if (HistPerNewYear == -1)
                    {
                        NMes++;
                    }
                    ListVid();

                    // The summary lists skipped fully met records, records already present in the
                    // destination, and moved records.
                    string MesText0 = myL[117].ToString() + " " + HistNePerMesKol.ToString() + "\n" + 
                        myL[118].ToString() + " " + HistPerRanMesKol.ToString() + "\n" +
                        myL[116].ToString() + " " + HistPerMesKol.ToString();
                    string MesText2=myL[106].ToString();
                    MessageBox.Show(MesText0, MesText2, 
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // State is reset so later single moves see PerMes 0 and HistPerNewYear -1,
                    // both of which ZapPerenos reads.
                    HistPerMesKol = 0;
                    HistNePerMesKol = 0;
                    HistPerRanMesKol = 0;
                    PerMes = 0;
                    HistPerNewYear = -1;
                }
            }
        }

        /// <summary>
        /// Sets HistPerNewYear to the index of the year that follows the selected one, creating
        /// that year through NewGod if no year carries its name.
        /// </summary>
        public void HistPerYear() 
        {
            // запускается, если текущий год, является последним годом
            // и спользовался для заполнения, и хотят перенести данные
            // в новый год:

            // найдём этот год:
            XmlNode childnode4X = doc.DocumentElement.ChildNodes[0];
            string NazvanieGoda4 = childnode4X.ChildNodes[NGod].Attributes[0].Value;
            int ygod = Int32.Parse(NazvanieGoda4);

            // The next year's name is the selected year's name parsed as a number plus one; a
            // non-numeric name throws here.
            int yngod = ygod+1;

            childnode4X = null;

            // Найдём остальные года, если был создан заранее, то надо будет
            // перенести записи в созданную область:

            XmlNode childYearObj = doc.DocumentElement.ChildNodes[0];
            int kol_objX = childYearObj.ChildNodes.Count;
            int newgod = 1;
            int newgodN = -1;
            // проверка на то, есть ли уже созданные объекты:
            if (childYearObj.HasChildNodes) 
            {
                // Every year is compared by name; if several match, the last index wins.
                for (int iX=0; iX < kol_objX; iX++) 
                {
                    string NazvanieGoda = childYearObj.ChildNodes[iX].Attributes[0].Value;
                    if (NazvanieGoda == yngod.ToString()) 
                    {
                        newgod = 0;
                        newgodN = iX;
                    }
                }
                childYearObj = null;
            }

            // An existing next year is reused, so records land in its month 0.
            if ((newgod == 0)&&(newgodN != -1)) 
            {
                HistPerNewYear = newgodN;
            } 
            else 
            {
                // NewYearAuto and NewYearName are set only around the NewGod call; HistPerNewYear
                // takes the year count before the call, the index a year appended at the end would
                // get.
                NewYearAuto = 1;
                NewYearName = yngod.ToString();
                HistPerNewYear = kol_objX;
                NewGod();
                NewYearAuto = 0;
            }
        }

        /// <summary>
        /// Moves the one selected record to the next month; nothing happens unless exactly one row
        /// is selected.
        /// </summary>
        public void ZapPer(Object obj, EventArgs ea) 
        {
            // перенести в след месяц:
            PerMes = 0;
            int cl = listView1.Items.Count;

            if (cl > 0) 
            {
                int cls2 = listView1.SelectedItems.Count;
                if (cls2 == 1) 
                {
                    // Subtotal rows tagged "+" keep NomerStr at -1 and are ignored.
                    string clstag = listView1.SelectedItems[0].Tag.ToString();
                    int NomerStr = -1;
                    if (clstag != "+") 
                    {
                        NomerStr = Int32.Parse(clstag);
                    }
                    if (NomerStr >= 0) 
                    {
                        // strS passes the record index to ZapPerenos.
                        strS = NomerStr;

                        int proisxodPerehod = 0;
                        // The same December rule as in ZapPerMes decides whether a year rollover
                        // is allowed.
                        if (NMes < 11) 
                        {
                            proisxodPerehod = 1;
                        } else {
                            DateTime cursdt0 = DateTime.Now;
                            int mg0 = cursdt0.Year;
                            int mg1 = mg0+1;

                            XmlNode childnode4X = doc.DocumentElement.ChildNodes[0].ChildNodes[NGod];
                            int ygod = Int32.Parse(childnode4X.Attributes[0].Value);
                            childnode4X = null;
                            if (ygod < mg1) 
                            { 
                                HistPerYear();
                                proisxodPerehod = 1;
                            } 
                            else 
                            {
                                proisxodPerehod = 0;
                                string MesText = myL[106].ToString();
                                string MesText2 = myL[130].ToString() + "\n" + myL[131].ToString();
                                System.Windows.Forms.MessageBox.Show(MesText2, MesText, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        if (proisxodPerehod == 1) 
                        {
                            // After the move the view jumps to the destination month, and
                            // HistPerNewYear is reset to -1 for the next move.
                            ZapPerenos();
                            if (HistPerNewYear > -1)
                            {
                                NGod = HistPerNewYear;
                                NMes = 0;
                            }
                            if (HistPerNewYear == -1)
                            {
                                NMes++;
                            }
                            ListVid();
                            HistPerNewYear = -1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Selecting a year from the menu shows kind 0 of the current calendar month:
        /// DateTime.Month is 1-based, so March gives index 2.
        /// </summary>
        public void MenuYear(Object obj, EventArgs ea)
        {
            MenIt chosen = (MenIt)obj;
            NGod = chosen.GodI;
            DateTime dt = DateTime.Now;
            int Mesa0 = dt.Month;
            NMes = Mesa0-1;
                NAkt = 0;
                ListVid();
        }
 
        /// <summary>
        /// The chosen language identifier goes to langFD, then Lang runs and ListVid rebuilds the
        /// view with the myL texts.
        /// </summary>
        public void MenuLang(Object obj, EventArgs ea)
        {
            MenLng chosen = (MenLng)obj;
            langFD = chosen.LngI.ToString();
            
            Lang();
            ListVid();
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            System.GC.Collect();

        }

    }
}
