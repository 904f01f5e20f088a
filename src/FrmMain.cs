/*
 * Builds an exercise canvas from files in a per-question data folder: component panels are laid
 * out over a background image, and the user can drag description labels onto panels, drag
 * component copies onto hidden panels to reveal them, and join connection points with arrows. The
 * constructor resolves the folder and loads the images, then initStart reads imtest.rar into
 * panels, labels and reference arrows and reloads the user's saved arrows. Each user action is
 * written at once to small text files in the same folder (uarror.txt, uinfo.txt, ucom.txt, with
 * uset.txt read for tooltips), so Redo deletes those files and calls initStart again. Arrows are
 * stored as pairs of integers encoding panel*100+point and are redrawn from the current panel
 * positions on every Paint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace PellaTra
{
    public partial class FrmMain : Form
    {

        /// <summary>
        /// Ends with a directory separator, so every file name is appended directly to it; it is
        /// static, so it can be reached without a form instance.
        /// </summary>
        internal static string ksAppDataPath_QNo;  //试题资源数据路径
        private string curqNo;  //当前试题号
        /// <summary>
        /// Indexed by component number: arrow decoding in getNewPoint, drop detection, setTip and
        /// the ucom.txt markers all use these indices.
        /// </summary>
        private System.Windows.Forms.Panel[] comPanls;  //部件panel集合
        /// <summary>
        /// List position is the txtNo that saveInfo stores, and it matches the number in each info
        /// picture's "_picInfo" tag.
        /// </summary>
        private System.Collections.Generic.List<string> lInfo;  //原始信息
        /// <summary>
        /// Used for titles, description text, lit indicator bars and the reference arrows, so user
        /// arrows (black) stay distinct from reference arrows.
        /// </summary>
        private Color FORECLR = Color.FromArgb(50, 120, 200);
        /// <summary>
        /// In coordinates local to the pressed control; it is shared by all three drag kinds, which
        /// works because only one drag can be in progress at a time.
        /// </summary>
        private System.Drawing.Point downPoint;  //鼠标按下时位置

        /// <summary>
        /// Example: an arrow from point 10 of panel 3 to point 2 of panel 5 is stored as Point(310,
        /// 502).
        /// </summary>
        private List<Point> pointUserStartToList = new List<Point>();   //选手设置指示连线，x*100+y  x起点，y终点
        private List<Point> pointQuesStartToList = new List<Point>();   //题库指示连线

        /// <summary>
        /// Together with endComPoint this forms a two-press selection; setInitArrow puts both back
        /// to -1.
        /// </summary>
        private int startComPoint = -1;   //没选中都是-1
        private int endComPoint = -1;  //没选中都是-1

        #region 初始化
        public FrmMain()
        {
            InitializeComponent();

            // The question number picks the subfolder im_<number> used for every file below.
            curqNo = Common.FileSystemOperation.ReadSingleFile(Application.StartupPath + @"\curpaperno.ini", "GB2312");

            string sKsAppDataPath = Common.FileSystemOperation.ReadSingleFile(Application.StartupPath + @"\ksappdatapath.ini", "GB2312");
            // A value of two characters or fewer, or a folder that does not exist, falls back to
            // the user's roaming application data folder.
            if (sKsAppDataPath.Length > 2 && System.IO.Directory.Exists(sKsAppDataPath))
            {
                //ksappdatapath.ini指定了存在的目录，使用对应的考生数据目录
                ksAppDataPath_QNo = sKsAppDataPath + @"\zxrdsoft\im_" + curqNo + @"\";
            }
            else
            {
                // Example: question number 12 gives <AppData>\zxrdsoft\im_12\.
                ksAppDataPath_QNo = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\zxrdsoft\im_" + curqNo + @"\";
            }
            ksAppDataPath_QNo = ksAppDataPath_QNo.Replace('\\', System.IO.Path.DirectorySeparatorChar);  //非Windows系统换成本系统的分隔符

            //显示图片
            string picPath = ksAppDataPath_QNo + "810001.png";
            // Bitmap opens the file at once, so a missing image makes the constructor throw.
            pictureTop.Image = new Bitmap(picPath);

            picPath = ksAppDataPath_QNo + "810002.png";
            pictureMain.Image = new Bitmap(picPath);

            // pictureMain sits directly under pictureTop, and the client area is sized to both,
            // taking its width from pictureMain.
            pictureTop.Location = new Point(0, 0);
            pictureMain.Location = new Point(0, pictureTop.Height);
            // The buttons are form children added ahead of the picture boxes, so they stay in
            // front of the top image at these fixed positions.
            cmdRedo.Location = new Point(1173, 12);
            cmdSave.Location = new Point(1290, 12);

            this.ClientSize = new Size(pictureMain.Width, pictureMain.Height + pictureTop.Height);

            // pic_Pan and pic_Yuan stay hidden and serve only as templates: getComPan copies the
            // pan image and size to each panel, and getYuanPoint and getNewPoint measure against
            // their sizes.
            pic_Pan.Image = new Bitmap(ksAppDataPath_QNo + "823100.png");
            pic_Yuan.Image = new Bitmap(ksAppDataPath_QNo + "823103.png");
            pic_RedPoint.Image = new Bitmap(ksAppDataPath_QNo + "823108.png");
            pic_Pan.Size = pic_Pan.Image.Size;  //隐藏的AutoSize图片框在Mono下不随图片改变大小
            pic_Yuan.Size = pic_Yuan.Image.Size;

            // The red marker is hidden by moving it off-screen rather than by Visible;
            // setInitArrow hides it the same way.
            pic_RedPoint.Location = new Point(-100, -100);

            // Must run after the template images and sizes are set, because the panels it builds
            // read them.
            initStart();
        }
        #endregion

        #region 加载布局
        /// <summary>
        /// Rebuilds the whole canvas from scratch, and can be called again; cmdRedo_Click does so
        /// after deleting the user files.
        /// </summary>
        private void initStart()
        {
            // Drops every panel and label from a previous build, so earlier event handlers go with
            // them.
            pictureMain.Controls.Clear();
            pictureMain.Invalidate();
            pointUserStartToList = new List<Point>();
            pointQuesStartToList = new List<Point>();

            string testPath = ksAppDataPath_QNo + "imtest.rar";
            List<string> bankList = Common.FileSystemOperation.ReadMultiFileToList(testPath, "GB2312");
            // Four empty lines guarantee that indices 0 to 3 exist even when the file is short or
            // missing.
            bankList.Add("");
            bankList.Add("");
            bankList.Add("");
            bankList.Add("");

            // Each entry appends its text to the named file on every build, so calling initStart
            // again appends again; the padding lines have no path and are skipped.
            for (int i = 4; i < bankList.Count; i++)
            {
                string path1 = Common.StringOper.GetLeftStr(bankList[i], "#");
                if (path1.Length > 3)
                {
                    WriteLog(ksAppDataPath_QNo + path1, Common.StringOper.GetRightStr(bankList[i], "#"));
                }
            }

            // Each ';'-separated item is id,title,picture,?,setYN; the five padding entries keep
            // ret1[4] valid for short items.
            List<string> lcom = Common.StringOper.StrToList(bankList[0], 0, ';');
            int com_i = 0;
            foreach (string item in lcom)
            {
                List<string> ret1 = Common.StringOper.StrToList(item, 0, ',');  
                ret1.Add("");  //0id
                ret1.Add(""); 
                ret1.Add("");
                ret1.Add("");
                ret1.Add("");

                // The copies get numbers 100 and up and the style "NO", so they have no connection
                // points, and they are stacked at x=10, y=45, 90, 135 and so on; panCom_MouseUp
                // snaps them back to this same slot.
                Panel pancom0 = getComPan(100 + com_i, ret1[1], ret1[2], "NO", ret1[4],10, (com_i + 1) * 45);
                // Example: "2_comNo7" is the third copy, and dropping it reveals comPanls[7].
                pancom0.Tag = com_i + "_comNo" + ret1[0];  //序号_comNo目标部件号，供用户拖拽
                pancom0.Cursor = Cursors.SizeAll;
                pancom0.MouseDown += new MouseEventHandler(panCom_MouseDown);
                pancom0.MouseMove += new MouseEventHandler(panCom_MouseMove);
                pancom0.MouseUp += new MouseEventHandler(panCom_MouseUp);
                this.pictureMain.Controls.Add(pancom0);
                com_i++;
            }


            //描述信息
            lInfo = Common.StringOper.StrToList(bankList[3], 0, ';');  
            int lInfo_i = 0;
            foreach (string item in lInfo)
            {
                // The label sits inside its picture and drags it through lblInfo_MouseMove; its
                // "_piclInfo" tag keeps it out of setInfoLocation's "_picInfo" match.
                Label lblInfo = new Label();
                lblInfo.Location = new Point(6, 11);
                lblInfo.AutoSize = true;

                lblInfo.BackColor = Color.White;
                lblInfo.Text = lInfo[lInfo_i];
                lblInfo.Font = new Font("宋体", 9);//字体样式
                lblInfo.ForeColor = FORECLR;//默认字体颜色
                lblInfo.Tag = lInfo_i + "_piclInfo";
                lblInfo.Cursor = Cursors.SizeAll;
                lblInfo.MouseDown += new MouseEventHandler(lblInfo_MouseDown);
                lblInfo.MouseMove += new MouseEventHandler(lblInfo_MouseMove);
                lblInfo.MouseUp += new MouseEventHandler(lblInfo_MouseUp);

                PictureBox picInfo = new PictureBox();
                // Home slots start at y=365 and are spaced 45 apart; setInfoLocation returns each
                // picture here after any drop.
                picInfo.Location = new Point(10, 365+lInfo_i*45);
                picInfo.Image = new Bitmap(ksAppDataPath_QNo + "823000.png");
                picInfo.SizeMode = PictureBoxSizeMode.AutoSize;
                picInfo.BorderStyle = BorderStyle.None;
                picInfo.Tag = lInfo_i + "_picInfo";
                picInfo.Cursor = Cursors.SizeAll;
                picInfo.MouseDown += new MouseEventHandler(picInfo_MouseDown);
                picInfo.MouseMove += new MouseEventHandler(picInfo_MouseMove);
                picInfo.MouseUp += new MouseEventHandler(picInfo_MouseUp);
                // The label is a child of the picture, so it moves with it and is not among
                // pictureMain's direct controls.
                picInfo.Controls.Add(lblInfo);

                this.pictureMain.Controls.Add(picInfo);


                // A disabled copy stays at the home slot; because it is added after the draggable
                // picture it sits behind it and only shows once that picture is dragged away.
                PictureBox picInfo_bk = new PictureBox();
                picInfo_bk.Location = new Point(10, 365 + lInfo_i * 45);
                picInfo_bk.Image = new Bitmap(ksAppDataPath_QNo + "823000.png");
                picInfo_bk.SizeMode = PictureBoxSizeMode.AutoSize;
                picInfo_bk.BorderStyle = BorderStyle.None;
                picInfo_bk.Tag = lInfo_i + "_picbkInfo";
                picInfo_bk.Enabled = false;
                this.pictureMain.Controls.Add(picInfo_bk);

                lInfo_i++;
            }

            //部件及设备
            List<string> lcon = Common.StringOper.StrToList(bankList[1], 0, ';');  
            int con_i = 0;
            // Sized to the component count so that component number equals array index.
            comPanls = new Panel[lcon.Count];
            foreach (string item in lcon)
            {
                // Fields are id, title, picture, point style, setYN, left and top; the padding
                // keeps ret2[6] valid even for an empty item.
                List<string> ret2 = Common.StringOper.StrToList(item, 0, ',');  
                ret2.Add("");  //0id
                ret2.Add(""); //1标题
                ret2.Add(""); //2图片
                ret2.Add(""); //3指示点
                ret2.Add(""); //4设置YN
                ret2.Add(""); //5left
                ret2.Add(""); //6top

                Panel pancom0 = getComPan(con_i, ret2[1], ret2[2], ret2[3], ret2[4], Common.StringOper.ObjectToInt(ret2[5]), Common.StringOper.ObjectToInt(ret2[6]));
                // The title is enclosed between "Title_" and "=" so setTip can read it back; this
                // overwrites the numeric tag set in getComPan.
                pancom0.Tag = con_i + "_comPanl=Title_" + ret2[1] + "=";
                comPanls[con_i] = pancom0;

                // Only an "F" after the first character of the setYN field marks a panel that
                // stays hidden until its copy is dropped on it.
                if (ret2[4].IndexOf("F") > 0)
                {
                    //需要拖放的部件，已拖放到位的才显示
                    string path2 = ksAppDataPath_QNo + @"ucom.txt";
                    string tempInfo2 = Common.FileSystemOperation.ReadSingleFile(path2, "GB2312");
                    // Markers such as "-3-" are dash-delimited, so "-13-" does not count as
                    // component 3.
                    if (tempInfo2.IndexOf("-" + con_i + "-") < 0)
                    {
                        comPanls[con_i].Visible = false;
                    }
                }

                this.pictureMain.Controls.Add(comPanls[con_i]);
                // Builds the tooltip and lights bars from the saved uinfo.txt and uset.txt, so
                // earlier work shows again after a rebuild.
                setTip(con_i);
                con_i++;
            }
            //题库的指示连线  起点*100+点号,终点*100+点号;...
            List<string> lQuesArrow = Common.StringOper.StrToList(bankList[2], 0, ';');  
            foreach (string item in lQuesArrow)
            {
                // Each item is "start,end", both in the panel*100+point form decoded by
                // getNewPoint.
                List<string> ret3 = Common.StringOper.StrToList(item, 0, ',');  
                ret3.Add("");  //0键
                ret3.Add("");  //1值
                int a = Common.StringOper.ObjectToInt(ret3[0]);
                int b = Common.StringOper.ObjectToInt(ret3[1]);
                pointQuesStartToList.Add(new Point(a, b));
            }

            //读取用户设置的连线
            string paths = ksAppDataPath_QNo;
            string userArror = paths + "uarror.txt";
            string userArrors = Common.FileSystemOperation.ReadSingleFile(userArror, "GB2312");
            // A file of two characters or fewer is treated as having no arrows; the trailing ';'
            // that saveArrow writes is removed before splitting.
            if (userArrors.Length > 2)
            {
                userArrors = Common.StringOper.DelRightChar(userArrors, ';'); 

                List<string> lct = Common.StringOper.StrToList(userArrors, 0, ';');  
                foreach (string item in lct)
                {
                    List<string> ret4 = Common.StringOper.StrToList(item, 0, ',');  
                    ret4.Add("");  //0键
                    ret4.Add("");  //1值
                    int a = Common.StringOper.ObjectToInt(ret4[0]);
                    int b = Common.StringOper.ObjectToInt(ret4[1]);
                    pointUserStartToList.Add(new Point(a, b));
                }
            }

            // Repaints so that both arrow lists are drawn against the new panels.
            pictureMain.Invalidate();
        }
        #endregion

        /// <summary>
        /// Maps a point index to its position inside a panel: indices 0 to 5 lie on the left (0 to
        /// 2) or right (3 to 5) edge, 6 to 8 on the top edge and 9 to 11 on the bottom edge, and
        /// index mod 3 shifts the point before, at or after the edge's middle.
        /// </summary>
        private Point getYuanPoint(int pIndex)
        {
            //九宫格位置
            int a = 0;
            int b = 0;
            // Example with a 120x60 pan and a 10x10 circle: index 4 gives a = 120 - 10 = 110 and b
            // = 30 - 5 = 25.
            if (pIndex <= 2)
            {
                //第一行
                a = 0;
            }
            else
            {
                a = pic_Pan.Width - pic_Yuan.Width;
            }
            if (pIndex % 3 == 0)
            {
                b = pic_Pan.Height / 2 - pic_Yuan.Height / 2 - 8;
            }
            else if (pIndex % 3 == 1)
            {
                b = pic_Pan.Height / 2 - pic_Yuan.Height / 2;
            }
            else
            {
                b = pic_Pan.Height / 2 - pic_Yuan.Height / 2 + 8;
            }
            // For indices 6 to 11 both coordinates are replaced, so the edge values set above only
            // apply to 0 to 5.
            if (pIndex > 5)
            {
                if (pIndex <= 8)
                {
                    b = -1;
                    //第三行
                }
                else
                {
                    // Example with the same sizes: index 10 gives b = 60 - 10 + 1 = 51 and a = 60
                    // - 5 = 55.
                    b = pic_Pan.Height - pic_Yuan.Height + 1;
                }
                if (pIndex % 3 == 0)
                {
                    a = pic_Pan.Width / 2 - pic_Yuan.Width / 2 - 26;
                }
                else if (pIndex % 3 == 1)
                {
                    a = pic_Pan.Width / 2 - pic_Yuan.Width / 2;
                }
                else
                {
                    a = pic_Pan.Width / 2 - pic_Yuan.Width / 2 + 26;
                }
            }
            return new Point(a, b);
        }


        //comNo + title + picNo + pointStyle + setYN + left + top
        private Panel getComPan(int comNo, string title, string picNo, string pointStyle, string setYN, int left, int top)
        {
            #region 画Panel split
            // Builds one component panel from the template pan: a hidden tip image, the icon, an
            // optional settings button, six indicator bars, the connection points and the title.
            // The caller replaces the Tag and adds the panel to pictureMain.
            Panel panl = new Panel();  //专属panel载体
                        panl.BackgroundImage = pic_Pan.Image;
            panl.Size = pic_Pan.Size;
            panl.Padding = new Padding(0);
            panl.Margin = new Padding(0);
            panl.Location = new Point(left, top);  //位置处理
            panl.Tag = comNo;  //放置操作响应事件
           

            //第一行最左提示信息
            PictureBox picTip = new PictureBox();
            picTip.Location = new Point(0, 0);
            picTip.Visible = false;
            picTip.SizeMode = PictureBoxSizeMode.AutoSize;
            picTip.Image = new Bitmap(ksAppDataPath_QNo + "823106.png");
            panl.Controls.Add(picTip);


            PictureBox picCon = new PictureBox();  //图标显示
            picCon.SizeMode = PictureBoxSizeMode.AutoSize;
            picCon.Location = new Point(8,7);
            // The picture number is an offset added to 820000, so "5" loads 820005.png.
            picCon.Image = new Bitmap(ksAppDataPath_QNo + (820000 + Common.StringOper.ObjectToInt(picNo)) + ".png");
            panl.Controls.Add(picCon);


            //选手设置YN
            if (Common.StringOper.GetLeftStr(setYN, 1) == "1")
            {
                //配置设置按钮
                PictureBox picSet = new PictureBox();  
                picSet.Location = new Point(100, 6);
                picSet.SizeMode = PictureBoxSizeMode.AutoSize;
                picSet.Image = new Bitmap(ksAppDataPath_QNo + "823102.png");
                picSet.Tag = comNo + "_picSet";
                picSet.Click += new EventHandler(picSet_Click);
                panl.Controls.Add(picSet);
            }

            //放6个竖长条，摆放位置
            for (int i = 0; i < 6; i++)
            {
                //竖长条
                Label lblInfo = new Label();
                lblInfo.Size = new Size(5,7);
                lblInfo.AutoSize = false; //设置Label的自动适应大小值要设为false

                lblInfo.BackColor = Color.FromArgb(240, 240, 240);
                lblInfo.Location = new Point(38 + 10 * i, 23);
                lblInfo.Tag = i + "_lblInfos";
                panl.Controls.Add(lblInfo);

            }

            //指示点，A、B分别代表10、11
            if (pointStyle.IndexOf("P") < 0 && pointStyle.IndexOf("N") < 0)
            {
                
                for (int i = 0; i < pointStyle.Length; i++)
                {
                    string tempStyle = pointStyle.Substring(i, 1);
                    int k = Common.StringOper.ObjectToInt(tempStyle);
                    if (tempStyle == "A") k = 10;
                    if (tempStyle == "B") k = 11;
                    PictureBox picYuan = new PictureBox();  //小圆或黑方块
                    picYuan.SizeMode = PictureBoxSizeMode.AutoSize;
                    picYuan.Padding = new Padding(0);
                    picYuan.Margin = new Padding(0);
                    // Indices 0 to 2 use a different image from all the others.
                    if (k <= 2)
                    {
                        picYuan.Image = new Bitmap(ksAppDataPath_QNo + "823104.png");
                    }
                    else
                    {
                        picYuan.Image = new Bitmap(ksAppDataPath_QNo + "823103.png");
                    }

                    picYuan.Location = getYuanPoint(k);
                    picYuan.Cursor = Cursors.Cross;
                    // Example: "3_10picPoint" is decoded by the point handlers as 3*100+10 = 310.
                    picYuan.Tag = comNo + "_" + k + "picPoint";
                    picYuan.MouseDown += new MouseEventHandler(picPoint_MouseDown);
                    picYuan.MouseUp += new MouseEventHandler(picPoint_MouseUp);

                    panl.Controls.Add(picYuan);
                }
            }

            //标识文字
            Label lblTitle = new Label();
            lblTitle.Location = new Point(36, 7);
            lblTitle.Font = new Font("宋体", 9);//字体样式
            lblTitle.ForeColor = FORECLR;//默认字体颜色
            lblTitle.Text = title;
            lblTitle.AutoSize = true;
            lblTitle.BackColor = Color.White;
            #endregion

            //扩展方块图片，这种方块图片是平方格的
            if (pointStyle.IndexOf("P") == 0)
            {
                // The style must be "P" followed by at least six characters naming an image; that
                // image replaces the background, and the panel takes its size.
                string picName = pointStyle.Substring(1, 6);

                panl.BackgroundImage = new Bitmap(ksAppDataPath_QNo + picName + ".png");

                string picSize = new Common.FileSystemOperation().GetPicSizeStr(ksAppDataPath_QNo + picName + ".png");
                // Width is the text between "W" and "H" in the size string, height the text
                // between "H" and "S".
                int w = Common.StringOper.ObjectToInt(Common.StringOper.GetMidStr(picSize, "W", "H"));
                int h = Common.StringOper.ObjectToInt(Common.StringOper.GetMidStr(picSize, "H", "S"));
                panl.Size = new Size(w, h);

                if (picName == "823123")
                {
                    //特殊涂片是图片型按钮上的用户示例
                    PictureBox picK = new PictureBox();
                    picK.Padding = new Padding(0);
                    picK.Margin = new Padding(0);
                    picK.Image = new Bitmap(ksAppDataPath_QNo + "823124.png");
                    picK.SizeMode = PictureBoxSizeMode.AutoSize;
                    // This picture is added to pictureMain, not to the panel, at a position based
                    // on the panel's starting left and top.
                    picK.Location = new Point(left + 64, top - 14);
                    this.pictureMain.Controls.Add(picK);
                }
            }

            // Added last, so the title sits behind the icon and bars in the panel's z-order.
            panl.Controls.Add(lblTitle);
            return panl;
        }

        //重做
        private void cmdRedo_Click(object sender, EventArgs e)
        {
            // Removing all four user files and rebuilding brings back the untouched state: no user
            // arrows, no descriptions, no settings shown, and the drop-revealed panels hidden
            // again.
            string paths = ksAppDataPath_QNo;
            string ufileName = "uinfo.txt";
            string userInfo = paths + ufileName;
            Common.FileSystemOperation.DeleteFile(userInfo);

            ufileName = "uarror.txt";
            string userArror = paths + ufileName;
            Common.FileSystemOperation.DeleteFile(userArror);

            ufileName = "uset.txt";
            string userSet = paths + ufileName;
            Common.FileSystemOperation.DeleteFile(userSet);

            ufileName = "ucom.txt";
            string userCom = paths + ufileName;
            Common.FileSystemOperation.DeleteFile(userCom);

            initStart();
        }
        //保存，考试时不需要不用处理
        private void cmdSave_Click(object sender, EventArgs e)
        {
            
        }
        //画线
        private void pictureMain_Paint(object sender, PaintEventArgs e)
        {
            // User arrows are drawn first in black, then the reference arrows in FORECLR; each
            // arrow is a shaft plus two head strokes from the tip.
            using (Pen pen = new Pen(Color.Black, 2))
            {
                foreach (System.Drawing.Point item in pointUserStartToList)
                {
                    List<Point> temp1 = getNewPoint(item);
                    e.Graphics.DrawLine(pen, temp1[0], temp1[1]);
                    e.Graphics.DrawLine(pen, temp1[1], temp1[2]);
                    e.Graphics.DrawLine(pen, temp1[1], temp1[3]);
                }
            }
            using (Pen pen2 = new Pen(FORECLR, 2))
            {
                foreach (System.Drawing.Point item in pointQuesStartToList)
                {
                    List<Point> temp1 = getNewPoint(item);
                    e.Graphics.DrawLine(pen2, temp1[0], temp1[1]);
                    e.Graphics.DrawLine(pen2, temp1[1], temp1[2]);
                    e.Graphics.DrawLine(pen2, temp1[1], temp1[3]);
                }
            }
        }

        /// <summary>
        /// Turns an encoded pair into four points: the start point, a tip pulled 5 px back along
        /// the line, and the ends of two 15 px head strokes. Panel positions are read live, so the
        /// arrows follow panels at their current locations.
        /// </summary>
        private List<Point> getNewPoint(Point item)
        {
            
            // Example: Point(310, 502) gives panel 3, point 10 and panel 5, point 2; every panel
            // number must be a valid comPanls index.
            int startIndex = item.X / 100;
            int startArrIndex = item.X % 100;
            int endIndex = item.Y / 100;
            int endArrIndex = item.Y % 100;

            //开始点位置
            int xStart = comPanls[startIndex].Location.X + getYuanPoint(startArrIndex).X + pic_Yuan.Width / 2;
            // Point centres are the panel location plus the point's offset from getYuanPoint plus
            // half the circle size.
            int yStart = comPanls[startIndex].Location.Y + getYuanPoint(startArrIndex).Y + pic_Yuan.Height / 2;
            //结束坐标
            int xEnd = comPanls[endIndex].Location.X + getYuanPoint(endArrIndex).X + pic_Yuan.Width / 2;
            int yEnd = comPanls[endIndex].Location.Y + getYuanPoint(endArrIndex).Y + pic_Yuan.Height / 2;
            //算法，两个坐标塑造箭头
            double arrowLength = 15;//线长度
            // Pulling the tip back keeps the head from hiding under the target circle.
            int nOfs = 5;//结束部分缩进量

            //用直角三角形，求三角形顶点坐标
            //求斜线总长度
            double l_Total = System.Math.Pow(1.0 * ((xStart - xEnd) * (xStart - xEnd) + (yStart - yEnd) * (yStart - yEnd)), 0.5);
            //列比例方程
            double xEndTemp = xStart + (l_Total - nOfs) / l_Total * (xEnd - xStart);
            // Example: from (0,0) to (100,0) the total is 100 and the tip becomes 0 + 95/100*100 =
            // 95, so (95,0).
            double yEndTemp = yStart + (l_Total - nOfs) / l_Total * (yEnd - yStart);

            xEnd = (int)Math.Round(xEndTemp);
            yEnd = (int)Math.Round(yEndTemp);
            //求斜线总长度（缩短后）
            l_Total = System.Math.Pow(1.0 * ((xStart - xEnd) * (xStart - xEnd) + (yStart - yEnd) * (yStart - yEnd)), 0.5);
           
            //求三角形ABC顶点A（xA,yA）坐标
            //已知点B（xB,yB），点C（xC,yC）,
            //三角形ABC是等腰直角三角形底边BC上的高，BAM或CAM是等腰直角三角形    
            //sin20=(xA-xB)/|AB|=0.342,|AB|=L
            //cos20=(yA-yB)/|AB|=0.9397,|AB|=L
            double x2 = 0.342;
            // With these sine and cosine values, A rotates the tip-to-start direction by +20
            // degrees and M by -20 degrees, which gives the two head strokes.
            double y2 = 0.9397;
            //xA=sin20*(xB-xC)-cos20*(yB-yC)+xC=x2*(xB-xC)-y2*(yB-yC)+xC
            double xA = arrowLength / l_Total * (y2 * (xStart - xEnd) - x2 * (yStart - yEnd)) + xEnd;
            // Continuing the example: the length is now 95 with dx = -95, so A = (95 - 14.1,
            // -5.1), which rounds to (81,-5).
            double yA = arrowLength / l_Total * (x2 * (xStart - xEnd) + y2 * (yStart - yEnd)) + yEnd;
            //cos20=(xM-xC)/|MC|=0.9397,|AB|=L
            //sin20=(yM-yC)/|MC|=0.342,|AB|=L
            //xM=cos20*(xB-xC)-sin20*(yB-yC)+xC=y2*(xB-xC)-x2*(yB-yC)+xC
            double xM = arrowLength / l_Total * (y2 * (xStart - xEnd) + x2 * (yStart - yEnd)) + xEnd;
            // For the same example M rounds to (81,5), mirroring A across the shaft.
            double yM = arrowLength / l_Total * (-x2 * (xStart - xEnd) + y2 * (yStart - yEnd)) + yEnd;

            int xA2 = (int)Math.Round(xA);
            int yA2 = (int)Math.Round(yA);
            int xM2 = (int)Math.Round(xM);
            int yM2 = (int)Math.Round(yM);

            //最后画图
            return new List<Point>() { new Point(xStart, yStart), new Point(xEnd, yEnd), new Point(xA2, yA2), new Point(xM2, yM2) };
        
        }

        //操作选手开始坐标，鼠标放下
        private void picPoint_MouseDown(object sender, MouseEventArgs e)
        {
            //设置面板
            PictureBox pic = (PictureBox)sender;
            // The first press picks the start point and shows the red marker on it; a later press
            // on a different point picks the end. picPoint_MouseUp then records the arrow.
            string tag = pic.Tag.ToString();
            int comNo = Common.StringOper.ObjectToInt(Common.StringOper.GetLeftStr(tag,"_"));
            // Same encoding as the arrow lists, so the pair can be stored as is.
            int nowPoint = comNo * 100 + Common.StringOper.ObjectToInt(Common.StringOper.GetMidStr(tag, "_", "picPoint"));
            if (startComPoint == -1)
            {
                // The marker is a child of the form, so pictureMain.Top is added to centre it over
                // the point.
                startComPoint = nowPoint;
                this.pictureMain.Cursor=Cursors.Cross;
                //中间点
                pic_RedPoint.Location = new Point(comPanls[comNo].Left + pic.Left + (pic.Width - pic_RedPoint.Width) / 2, this.pictureMain.Top + comPanls[comNo].Top + pic.Top + (pic.Height - pic_RedPoint.Height) / 2);
            }
            else if (endComPoint == -1)
            {
                //中间点起点和结束点不能相同
                if (startComPoint != nowPoint)
                {
                    endComPoint = nowPoint;
                }
            }
        }
        //操作选手开始坐标，鼠标放开
        private void picPoint_MouseUp(object sender, MouseEventArgs e)
        {
            // The release goes to the control that got the press, so nowPoint is the point just
            // pressed; the arrow is recorded only once a distinct end exists.
            PictureBox pic = (PictureBox)sender;
            string tag = pic.Tag.ToString();
            int nowPoint = Common.StringOper.ObjectToInt(Common.StringOper.GetLeftStr(tag, "_")) * 100 + Common.StringOper.ObjectToInt(Common.StringOper.GetMidStr(tag, "_", "picPoint"));
            //如果没有重绘线条，代表用户没有刚改变线条
            if (endComPoint == -1 && startComPoint != nowPoint && startComPoint != -1)
            {
                endComPoint = nowPoint;
            }
            if (endComPoint != -1 && startComPoint != nowPoint && startComPoint != -1)
            {
                // Duplicates are not checked, so linking the same pair twice stores and draws it
                // twice.
                pointUserStartToList.Add(new Point(startComPoint, endComPoint));
                saveArrow();
            }
            
        }

        /// <summary>
        /// Rewrites uarror.txt from the full list in the same "start,end;" form that initStart
        /// reads, repaints, and then clears the selection so the next press starts a new arrow.
        /// </summary>
        private void saveArrow()
        {
            //保存连线到文件
            string paths = ksAppDataPath_QNo;

            string ufileName = "uarror.txt";
            string userArrow = paths + ufileName;
            StringBuilder btemp = new StringBuilder();
            //重新写入文件中
            foreach (System.Drawing.Point item in pointUserStartToList)
            {
                btemp.Append(item.X);
                btemp.Append(",");
                btemp.Append(item.Y);
                btemp.Append(";");
            }
            //写入文件中
            Common.FileSystemOperation.WriteFile(userArrow, btemp.ToString(), "GB2312");

            pictureMain.Invalidate();

            setInitArrow();
        }


        //在图片框内按下鼠标，复位连线操作
        private void pictureMain_MouseDown(object sender, MouseEventArgs e)
        {
            // A press on empty canvas cancels a half-made arrow; presses on child controls do not
            // reach this handler.
            setInitArrow();
        }

        //在图片框内放开鼠标
        private void pictureMain_MouseUp(object sender, MouseEventArgs e)
        {
            setInitArrow();
        }

        /// <summary>
        /// Resets the two-press selection, the cursor and the marker; called after each saved arrow
        /// and on any press or release on the bare canvas.
        /// </summary>
        private void setInitArrow()
        {
            startComPoint = -1;
            endComPoint = -1;
            this.pictureMain.Cursor=Cursors.Arrow;
            //中间点  是在左上角即可，会最后被点击的图片盖住
            pic_RedPoint.Location = new Point(-100, -100);
        }
        //按下图片时缓存位置
        private void picInfo_MouseDown(object sender, MouseEventArgs e)
        {
            // Stores the grab offset inside the picture; MouseMove uses it to keep that spot under
            // the cursor.
            downPoint = new Point(e.X, e.Y);
        }
        //按下文字时缓存鼠标位置
        private void lblInfo_MouseDown(object sender, MouseEventArgs e)
        {
            downPoint = new Point(e.X, e.Y);
        }

        //拖动图片时，移动状态标识
        private void picInfo_MouseMove(object sender, MouseEventArgs e)
        {
            // Mouse coordinates are local to the picture, which moves with each step, so e minus
            // downPoint is the movement since the last event and adding it to Location follows the
            // cursor.
            PictureBox pic = (PictureBox)sender;
            if (e.Button == MouseButtons.Left)
            {
                //移动后图片的位置
                pic.Location = new Point(pic.Location.X + e.X - downPoint.X, pic.Location.Y + e.Y - downPoint.Y);
            }
        }

        //拖动文字时，移动状态标识
        private void lblInfo_MouseMove(object sender, MouseEventArgs e)
        {
            Label lbl = (Label)sender;
            if (e.Button == MouseButtons.Left)
            {
                // The label itself stays put and moves its parent picture; both offsets are in
                // label coordinates, so their difference is still the movement delta.
                PictureBox parentPanl = (PictureBox)lbl.Parent;
                //移动后图片的位置
                parentPanl.Location = new Point(parentPanl.Location.X + e.X - downPoint.X, parentPanl.Location.Y + e.Y - downPoint.Y);
            }
        }

        //放开鼠标时，若落在部件上则保存描述信息，然后复位图片位置
        private void picInfo_MouseUp(object sender, MouseEventArgs e)
        {
            // A drop counts for the first panel whose centre is within 50 px horizontally and 25
            // px vertically of the picture's centre; the picture then always goes back to its home
            // slot.
            PictureBox pic = (PictureBox)sender;
            string tag = pic.Tag.ToString();
            int txtIndex = Common.StringOper.ObjectToInt(Common.StringOper.GetLeftStr(tag, "_picInfo"));
            int picWidthAll = pic.Left + pic.Width / 2;
            int picHeightAll = pic.Top + pic.Height / 2;
            int per = 50;
            for (int i = 0; i < comPanls.Length; i++)
            {
                int lblCenterWidth = comPanls[i].Location.X + comPanls[i].Width / 2;
                int lblCenterHeight = comPanls[i].Location.Y + comPanls[i].Height / 2;
                // Example: a 120x60 panel at (200,100) has its centre at (260,130), so the picture
                // centre must fall strictly inside x 210 to 310 and y 105 to 155.
                if (picWidthAll > lblCenterWidth - per && picWidthAll < lblCenterWidth + per && picHeightAll > lblCenterHeight - per / 2 && picHeightAll < lblCenterHeight + per / 2)
                {
                    saveInfo(i, txtIndex);
                    setTip(i);
                    // Ends the loop after the first match, so one drop is saved to one panel only.
                    i = comPanls.Length + 1;
                }
            }
            setInfoLocation();
        }

        /// <summary>
        /// Same drop test as picInfo_MouseUp, but it measures the label's parent picture, since
        /// dragging a label moves that picture.
        /// </summary>
        private void lblInfo_MouseUp(object sender, MouseEventArgs e)
        {
            Label lbl = (Label)sender;
            string tag = lbl.Tag.ToString();
            int txtIndex = Common.StringOper.ObjectToInt(Common.StringOper.GetLeftStr(tag, "_piclInfo"));
            PictureBox pic = (PictureBox)lbl.Parent;
            int picWidthAll = pic.Left + pic.Width / 2;
            int picHeightAll = pic.Top + pic.Height / 2;
            int per = 50;
            for (int i = 0; i < comPanls.Length; i++)
            {
                int lblCenterWidth = comPanls[i].Location.X + comPanls[i].Width / 2;
                int lblCenterHeight = comPanls[i].Location.Y + comPanls[i].Height / 2;
                if (picWidthAll > lblCenterWidth - per && picWidthAll < lblCenterWidth + per && picHeightAll > lblCenterHeight - per / 2 && picHeightAll < lblCenterHeight + per / 2)
                {
                    saveInfo(i,txtIndex);
                    //重画
                    setTip(i);
                    i = comPanls.Length + 1;
                }
            }
            setInfoLocation();
        }


        //操作信息对象,先加载文字提示了，然后都在这里保存
        private void saveInfo(int comNo, int txtNo)
        {
            // Adds the description text, not its index, to the comma-separated list under
            // INFO_<panel> in uinfo.txt; dropping the same description twice stores it twice, and
            // text that contains a comma splits into two entries when read back.
            string paths = ksAppDataPath_QNo;

            string ufileName = "uinfo.txt";
            string userInfo = paths + ufileName;
            string userInfos = Common.FileSystemOperation.GetValueFromSimDataFile(userInfo, "INFO_" + comNo.ToString());

            if (userInfos == "")
            {
                userInfos = lInfo[txtNo];
            }
            else
            {
                userInfos = userInfos + ","+lInfo[txtNo];
            }
            Common.FileSystemOperation.SetValueToSimDataFile(userInfo, "INFO_" + comNo.ToString(), userInfos);
            setInfoLocation();
        }

        //重设知识坐标
        private void setInfoLocation()
        {
            // Matches only direct children of pictureMain tagged "_picInfo", so the fixed
            // background copies ("_picbkInfo") and the nested labels are left alone.
            foreach (Control item in this.pictureMain.Controls)
            {
                //PictureBox
                if (item is PictureBox)
                {
                    PictureBox txtTemp = (PictureBox)item;
                    string tag = Common.StringOper.ObjectToString(txtTemp.Tag);
                    if (tag.IndexOf("_picInfo") > 0)
                    {
                        int txtIndex = Common.StringOper.ObjectToInt(Common.StringOper.GetLeftStr(tag, "_picInfo"));
                        txtTemp.Location = new Point(10, 365 + txtIndex * 45);
                    }
                }
            }
        }


        //设置部件的提示信息，并按描述信息数量点亮竖长条
        private void setTip(int comNo)
        {
            // The guard skips the copy numbers from 100 up that getComPan gives to draggable
            // copies, which have no comPanls entry.
            if (comNo > 50) return;
            string paths = ksAppDataPath_QNo;

            string ufileName = "uset.txt";
            string userSet = paths + ufileName;
            System.Text.StringBuilder btemp = new System.Text.StringBuilder();

            // Reads back the title placed between "Title_" and "=" by initStart.
            string com1t = Common.StringOper.GetMidStr(comPanls[comNo].Tag.ToString(), "Title_", "=");
            btemp.Append(com1t);
            btemp.Append("\r\n");
            //MQTT配置
            string tempSet = Common.FileSystemOperation.GetValueFromSimDataFile(userSet, "SET_" + comNo.ToString());
            // Settings shorter than five characters after trimming count as not set; otherwise the
            // ip, user, mima and topic fields are cut out by their tags.
            if (tempSet.Trim().Length > 4)
            {
                btemp.Append("MQTT配置：");
                btemp.Append("\r\n");
                btemp.Append("服务器IP：");
                btemp.Append(Common.StringOper.GetMidStr(tempSet, "<ip>", "</ip>"));
                btemp.Append("\r\n");
                btemp.Append("认证信息：");
                btemp.Append(Common.StringOper.GetMidStr(tempSet, "<user>", "</user>")+"/"+ Common.StringOper.GetMidStr(tempSet, "<mima>", "</mima>"));
                btemp.Append("\r\n");
                btemp.Append("Topic：");
                btemp.Append(Common.StringOper.GetMidStr(tempSet, "<topic>", "</topic>"));
                btemp.Append("\r\n");
            }
            
            //描述信息
             ufileName = "uinfo.txt";
            string userInfo = paths + ufileName;
            string tempInfo = Common.FileSystemOperation.GetValueFromSimDataFile(userInfo, "INFO_" + comNo.ToString());
            // nn is the number of saved descriptions and decides how many bars light.
            List<string> l3 = Common.StringOper.StrToList(tempInfo, 0, ',');  
            int nn = l3.Count;
            if (nn > 0)
            {
                // A blank first entry sets nn to -1, so no bar lights even though the heading is
                // still added.
                if (l3[0].Trim() == "") nn = -1;
                btemp.Append("描述信息：");
                btemp.Append("\r\n");
                foreach (string item in l3)
                {
                    btemp.Append(item);
                    btemp.Append("\r\n");
                }
            }
            toolTip1.SetToolTip(comPanls[comNo], btemp.ToString());

            //亮绿颜色
            foreach (Control item in comPanls[comNo].Controls)
            {
                // Only labels whose tag holds "_lblInfos" are bars; the title label has no such
                // tag. Bars are only ever lit here, since a rebuild creates new grey ones.
                if (item is Label)
                {
                    Label lbl = (Label)item;
                    string tag = Common.StringOper.ObjectToString(lbl.Tag);
                    int xIndex = Common.StringOper.ObjectToInt(Common.StringOper.GetLeftStr(tag, "_lblInfos"));
                    if (tag.IndexOf("_lblInfos") > 0 && xIndex < nn)
                    {
                        lbl.BackColor = FORECLR;
                    }
                }
            
            }
        }

        //按下设置按钮
        private void picSet_Click(object sender, EventArgs e)
        {
            // The component number is the part of the tag before "_"; the dialog is modal, so
            // setTip runs only after it closes, and it re-reads SET_<n> from uset.txt.
            PictureBox pic = (PictureBox)sender;
            string btemp = pic.Tag.ToString();
            btemp = Common.StringOper.GetLeftStr(btemp, "_");
            int comNo = Common.StringOper.ObjectToInt(btemp);

            FrmConSet frmNew1 = new FrmConSet(comNo);  //模态
            frmNew1.ShowDialog();
            setTip(comNo);//重新显示信息
        }

        //放置到Panl
        //鼠标落下，获取鼠标与picturebox左上角的距离
        private void panCom_MouseDown(object sender, MouseEventArgs e)
        {
            // Same drag pattern as the description pictures, applied to the draggable component
            // copies.
            downPoint = new Point(e.X, e.Y);
        }

        //Picturebox随着鼠标移动
        private void panCom_MouseMove(object sender, MouseEventArgs e)
        {
            Panel pic = (Panel)sender;
            if (e.Button == MouseButtons.Left)
            {
                //移动后图片的位置
                pic.Location = new Point(pic.Location.X + e.X - downPoint.X, pic.Location.Y + e.Y - downPoint.Y);
            }
        }

        //放开鼠标时检查是否拖到对应部件的位置，是则显示该部件并记录，拖动块回到原位
        private void panCom_MouseUp(object sender, MouseEventArgs e)
        {
            // The tag "i_comNoX" gives slot i and target X; a drop counts when the copy's top-left
            // corner is within 100 px on each axis of the target's top-left corner.
            Panel pic = (Panel)sender;
            string tag = pic.Tag.ToString();
            int comNo = Common.StringOper.ObjectToInt(Common.StringOper.GetRightStr(tag, "_comNo"));
            int comNoIndex = Common.StringOper.ObjectToInt(Common.StringOper.GetLeftStr(tag, "_comNo"));
            // Targets outside comPanls are ignored, but the copy still snaps back.
            if (comNo >=0 && comNo < comPanls.Length)
            {

                //检查拖到哪里去了
                int atx = pic.Left;
                int aty = pic.Top;
                int per = 100;
                if (atx > comPanls[comNo].Location.X - per && atx < comPanls[comNo].Location.X + per && aty > comPanls[comNo].Location.Y - per && aty < comPanls[comNo].Location.Y + per)
                {
                    comPanls[comNo].Visible = true;

                    string paths = ksAppDataPath_QNo;
                    string ufileName = "ucom.txt";
                    string userCom = paths + ufileName;
                    string s = Common.FileSystemOperation.ReadSingleFile(userCom, "GB2312");
                    // Appends a "-X-" marker each time, duplicates included; initStart only tests
                    // whether the marker is present.
                    s = s + "-" + comNo + "-";
                    Common.FileSystemOperation.WriteFile(userCom, s, "GB2312");
                }
            }
            // Returns the copy to the slot initStart gave it.
            pic.Location = new Point(10, (comNoIndex + 1) * 45);
        }
      

        /// <summary>
        /// Opens in Append mode, which creates the file if needed, and writes one line; any
        /// exception is swallowed, so a bad path leaves no trace.
        /// </summary>
        public static void WriteLog(string file, string log)
        {
            try
            {
                System.IO.FileStream fs = new System.IO.FileStream(file, System.IO.FileMode.Append);
                System.IO.StreamWriter sw = new System.IO.StreamWriter(fs);
                sw.WriteLine(log);
                sw.Close();
                fs.Close();
            }
            catch
            { }
        }
    }
}
