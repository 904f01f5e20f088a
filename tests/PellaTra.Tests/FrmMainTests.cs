/*
 * These xUnit tests drive FrmMain through its real controls and check what it shows and saves.
 * Controls are found by the start of their Tag text. Input goes through the protected mouse and
 * click handlers, reached by reflection. Results are read from the u*.txt answer files in the
 * question folder, from the private toolTip1 field, and from pixels drawn with DrawToBitmap.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace PellaTra.Tests
{
    //每个测试在样例题的新副本上打开FrmMain，用控件自己的鼠标事件操作
    public class FrmMainTests : IDisposable
    {
        /// <summary>
        /// Answers are written and read with this encoding so the Chinese text compares equal.
        /// </summary>
        private static readonly Encoding GB = Encoding.GetEncoding("GB2312");
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own random root.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string dir;  //试题目录
        private FrmMain frm;

        public FrmMainTests()
        {
            // The test builds root/zxrdsoft/im_1 beneath the path it records in ksappdatapath.ini.
            dir = Path.Combine(root, "zxrdsoft", "im_1");
            Directory.CreateDirectory(dir);
            foreach (string f in Directory.GetFiles(Path.Combine(Application.StartupPath, "sample", "im_1")))
            {
                File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
            }
            // This is written before Start creates the form and replaces any earlier contents, so
            // the ini holds this test's root.
            File.WriteAllText(Path.Combine(Application.StartupPath, "ksappdatapath.ini"), root);
        }

        public void Dispose()
        {
            if (frm != null) frm.Dispose();
            // The recursive delete also removes any answer files the form wrote.
            Directory.Delete(root, true);
        }

        private Control Start()
        {
            frm = new FrmMain();
            frm.Show();
            // pictureMain is looked up by name among the form's direct children. Every test then
            // searches inside it.
            return frm.Controls["pictureMain"];
        }

        /// <summary>
        /// Depth-first search that returns the first control whose Tag text starts with the prefix,
        /// or null if none does. A null Tag becomes an empty string.
        /// </summary>
        private static Control Tagged(Control parent, string tagStart)
        {
            foreach (Control c in parent.Controls)
            {
                if (Convert.ToString(c.Tag).StartsWith(tagStart)) return c;
                Control found = Tagged(c, tagStart);
                if (found != null) return found;
            }
            return null;
        }

        private static void Mouse(Control c, string ev, int x, int y)
        {
            // Calls OnMouseDown, OnMouseMove or OnMouseUp with a left-button event. The
            // coordinates are relative to the control.
            typeof(Control).GetMethod("OnMouse" + ev, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        //按下、拖动dx,dy、放开
        private static void Drag(Control c, int dx, int dy)
        {
            // For dx=590 and dy=255, the press is at (5,5) and the move and release are at
            // (595,260).
            Mouse(c, "Down", 5, 5);
            Mouse(c, "Move", 5 + dx, 5 + dy);
            Mouse(c, "Up", 5 + dx, 5 + dy);
        }

        private static void Click(Control c)
        {
            // Press and release at the same point with no move in between.
            Mouse(c, "Down", 2, 2);
            Mouse(c, "Up", 2, 2);
        }

        private string Tip(Control c)
        {
            ToolTip tip = (ToolTip)typeof(FrmMain).GetField("toolTip1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
            return tip.GetToolTip(c);
        }

        private string Answer(string name)
        {
            string path = Path.Combine(dir, name);
            // Returns null when the file is missing, so a test can assert that nothing was saved.
            return File.Exists(path) ? File.ReadAllText(path, GB) : null;
        }

        private static bool Near(Bitmap bmp, int x, int y, Func<Color, bool> match)
        {
            // Scans a 5×5 square around the point so a line a pixel or two off still matches.
            for (int i = -2; i <= 2; i++)
                for (int j = -2; j <= 2; j++)
                    if (match(bmp.GetPixel(x + i, y + j))) return true;
            return false;
        }

        [Fact]
        public void Start_LoadsQuestionAndSavedAnswers()
        {
            // Answers are saved before Start so the test covers loading them.
            File.WriteAllText(Path.Combine(dir, "uarror.txt"), "105,201;", GB);
            File.WriteAllText(Path.Combine(dir, "uinfo.txt"), "INFO_0=采集温度和湿度\r\n", GB);
            Control main = Start();

            Assert.Equal(new[] { true, true, false, true }, Enumerable.Range(0, 4).Select(i => Tagged(main, i + "_comPanl").Visible));
            Assert.Equal(new Size(160, 80), Tagged(main, "3_comPanl").Size);
            Assert.NotNull(Tagged(main, "0_picSet"));
            Assert.Null(Tagged(main, "1_picSet"));
            Assert.Equal(2, Tagged(main, "1_comPanl").Controls.Cast<Control>().Count(c => Convert.ToString(c.Tag).EndsWith("picPoint")));
            Assert.Equal(new Point(10, 45), Tagged(main, "0_comNo2").Location);
            Assert.Equal("存储和展示数据", Tagged(main, "2_piclInfo").Text);
            Assert.Contains("采集温度和湿度", Tip(Tagged(main, "0_comPanl")));

            //题库的蓝色连线与已保存的黑色连线
            using (Bitmap bmp = new Bitmap(main.Width, main.Height))
            {
                main.DrawToBitmap(bmp, new Rectangle(0, 0, main.Width, main.Height));
                // One check looks for a bluish pixel near one point and another for a near-black
                // pixel near a second point.
                Assert.True(Near(bmp, 514, 112, c => c.B > 150 && c.R < 100));
                Assert.True(Near(bmp, 664, 224, c => c.R < 60 && c.G < 60 && c.B < 60));
            }
        }

        [Fact]
        public void Start_WritesSeedFiles()
        {
            Start();

            Assert.Equal("请在图上完成物联网系统结构图", File.ReadAllText(Path.Combine(dir, "readme.txt")).Trim());
        }

        [Fact]
        public void PlacePart_ShowsItsComponentOnlyWhenDroppedNearIt()
        {
            Control main = Start();
            Control part = Tagged(main, "0_comNo2");

            // Dropped far away: component 2 stays hidden, ucom.txt is not written, and the part
            // returns to its start position.
            Drag(part, 900, 500);
            Assert.False(Tagged(main, "2_comPanl").Visible);
            Assert.Null(Answer("ucom.txt"));
            Assert.Equal(new Point(10, 45), part.Location);

            // Dropped near component 2: it appears and "-2-" is saved. The part again returns
            // home.
            Drag(part, 590, 255);
            Assert.True(Tagged(main, "2_comPanl").Visible);
            Assert.Equal("-2-", Answer("ucom.txt"));
            Assert.Equal(new Point(10, 45), part.Location);
        }

        [Fact]
        public void Describe_SavesDescriptionsDroppedOnAComponent()
        {
            Control main = Start();
            Control com1 = Tagged(main, "1_comPanl");

            // The first two descriptions land on component 1 and are saved in drop order. The
            // third, moved 300 to the right, lands on nothing.
            Drag(Tagged(main, "1_picInfo"), 555, -305);
            Drag(Tagged(main, "0_piclInfo"), 555, -260);
            Drag(Tagged(main, "2_picInfo"), 300, 0);

            Assert.Equal("INFO_1=汇聚并转发数据,采集温度和湿度", Answer("uinfo.txt").Trim());
            Assert.Contains("描述信息：\r\n汇聚并转发数据\r\n采集温度和湿度", Tip(com1));
            Color[] bars = Enumerable.Range(0, 3).Select(i => Tagged(com1, i + "_lblInfos").BackColor).ToArray();
            // One bar is colored for each saved description. The third bar keeps the default gray.
            Assert.Equal(new[] { Color.FromArgb(50, 120, 200), Color.FromArgb(50, 120, 200), Color.FromArgb(240, 240, 240) }, bars);
            Assert.Equal(new Point(10, 410), Tagged(main, "1_picInfo").Location);
        }

        [Fact]
        public void Connect_SavesAnArrowBetweenTwoPoints()
        {
            Control main = Start();
            Control a = Tagged(main, "0_9picPoint");
            Control b = Tagged(main, "1_5picPoint");

            // One arrow is saved from a to b. Clicking b again twice adds nothing.
            Click(a);
            Click(b);
            Click(b);
            Click(b);

            Assert.Equal("9,105;", Answer("uarror.txt"));
        }

        [Fact]
        public void Settings_SavesConfirmedValuesOnly()
        {
            Control main = Start();
            PictureBox set = (PictureBox)Tagged(main, "0_picSet");
            string shownIP = null;
            Action<string, string> answerDialog = (ip, button) =>
            {
                // The timer fires through the message loop while OnClick is still in progress. It
                // fills the dialog and presses the chosen button.
                Timer timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    Form dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is FrmConSet);
                    // Keeps polling until the dialog has opened.
                    if (dlg == null) return;
                    timer.Stop();
                    // Records the value the dialog opened with, to check what was saved before.
                    shownIP = dlg.Controls["txtIP"].Text;
                    dlg.Controls["txtIP"].Text = ip;
                    dlg.Controls["txtUser"].Text = "admin";
                    dlg.Controls["txtMima"].Text = "123456";
                    dlg.Controls["txtTopic"].Text = "zxrd/temp";
                    ((Button)dlg.Controls[button]).PerformClick();
                };
                timer.Start();
                // OnClick is called by reflection, as a real click on the settings icon would be.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(set, new object[] { EventArgs.Empty });
            };

            answerDialog("127.0.0.1", "cmdOK");
            Assert.Equal("SET_0=<ip>127.0.0.1</ip><user>admin</user><mima>123456</mima><topic>zxrd/temp</topic>", Answer("uset.txt").Trim());
            Assert.Contains("服务器IP：127.0.0.1\r\n认证信息：admin/123456\r\nTopic：zxrd/temp", Tip(Tagged(main, "0_comPanl")));

            answerDialog("10.1.1.1", "cmdCancel");
            // On reopening, the dialog showed the confirmed IP, and Cancel left uset.txt
            // unchanged.
            Assert.Equal("127.0.0.1", shownIP);
            Assert.Contains("<ip>127.0.0.1</ip>", Answer("uset.txt"));
        }

        [Fact]
        public void Redo_DeletesAnswersAndReloads()
        {
            Control main = Start();
            Drag(Tagged(main, "0_comNo2"), 590, 255);
            foreach (string name in new[] { "uinfo.txt", "uarror.txt", "uset.txt" })
            {
                // Placeholder answers are added next to the ucom.txt written by the drag.
                File.WriteAllText(Path.Combine(dir, name), "x");
            }

            ((Button)frm.Controls["cmdRedo"]).PerformClick();

            // Every u*.txt answer file is deleted, and after the reload component 2 is hidden
            // again.
            Assert.Equal(new string[0], Directory.GetFiles(dir, "u*.txt"));
            Assert.False(Tagged(main, "2_comPanl").Visible);
        }
    }
}
