using System.Windows.Forms;

namespace DiadocSender.Forms
{
    /// <summary>
    /// Окно-заставка на время подключения к сервису.
    /// </summary>
    public partial class SplashScreen : Form
    {
        public SplashScreen()
        {
            InitializeComponent();
            labelProgram.Text = Constants.ProgramName;
        }
    }
}
