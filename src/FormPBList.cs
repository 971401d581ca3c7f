using System;
using System.Collections;
using System.Windows.Forms;

namespace HomeTaxMaster
{
    /// <summary>
    /// 홈택스 로그인에서 설정의 공인인증서 아이디(pbid)와 일치하는 인증서가 없을 때, 인증서 창에 있는 이름을 보여준다.
    /// 로그인 작업(BackgroundWorker)에서 ShowDialog로 띄우므로 그 스레드에서 스스로 메시지 루프를 돌린다.
    /// </summary>
    public partial class FormPBList : Form
    {
        public FormPBList(ArrayList names)
        {
            InitializeComponent();
            foreach (object name in names)
            {
                this.listBox1.Items.Add(name);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
