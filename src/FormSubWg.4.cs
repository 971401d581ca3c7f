namespace HomeTaxMaster
{
    public partial class FormSubWg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Delegate type for sending a status message string to the screen.
        /// </summary>
        internal delegate void MessageUpdateCallBack(string msg);

        /// <summary>
        /// Delegate type for passing the name of the mode to switch to.
        /// </summary>
        internal delegate void modechangeDele(string mode);
    }
}
