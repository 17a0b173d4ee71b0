/*
 * Page built for one batch number, which the caller passes in and the page keeps for its lifetime.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace mRegistration
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AttachmentPage : ContentPage
    {
        string _batchNo = string.Empty;
        public AttachmentPage(string batchNo)
        {
            InitializeComponent();
            _batchNo = batchNo;
        }

        void ToolbarItem_Clicked(object sender, EventArgs e)
        {
        }
    }
}
