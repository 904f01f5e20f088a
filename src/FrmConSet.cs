/*
 * Dialog that edits one part's connection settings, stored as a single tagged string under key
 * "SET_" plus the part number in uset.txt. The constructor reads the string and splits it into
 * four text boxes. OK rebuilds the string and replaces that key's line, and Cancel closes without
 * writing.
 */
using System;
using System.Windows.Forms;

namespace PellaTra
{
    public partial class FrmConSet : Form
    {
        private int comNo;  //部件号
        private string userSet;  //选手MQTT配置文件

        #region 初始化
        public FrmConSet(int comNo)
        {
            InitializeComponent();

            this.comNo = comNo;
            userSet = FrmMain.ksAppDataPath_QNo + "uset.txt";

            //显示已保存的配置
            string tempSet = Common.FileSystemOperation.GetValueFromSimDataFile(userSet, "SET_" + comNo.ToString());
            // A missing key gives "", so every box starts empty on first use.
            txtIP.Text = Common.StringOper.GetMidStr(tempSet, "<ip>", "</ip>");
            txtUser.Text = Common.StringOper.GetMidStr(tempSet, "<user>", "</user>");
            txtMima.Text = Common.StringOper.GetMidStr(tempSet, "<mima>", "</mima>");
            txtTopic.Text = Common.StringOper.GetMidStr(tempSet, "<topic>", "</topic>");
        }
        #endregion

        //确定，保存配置
        private void cmdOK_Click(object sender, EventArgs e)
        {
            // The tag names here must match the ones the constructor reads. The box contents are
            // inserted as they are.
            string tempSet = "<ip>" + txtIP.Text + "</ip><user>" + txtUser.Text + "</user><mima>" + txtMima.Text + "</mima><topic>" + txtTopic.Text + "</topic>";
            Common.FileSystemOperation.SetValueToSimDataFile(userSet, "SET_" + comNo.ToString(), tempSet);
            this.Close();
        }

        //取消，不保存
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
