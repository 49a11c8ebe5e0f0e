/*
 * Runs a six-step wizard window that edits the double-sided print setting stored under a key. The
 * constructor loads the saved setting for that key, or creates a new one named by it, and makes it
 * the data context the pages bind to. Back and Next move an index through a fixed page array. Each
 * move first asks the current page to allow it, then UpdateUI swaps in the new page, refreshes its
 * setting and calls its enter hook. Next on the last page closes the window with a true dialog
 * result, and Cancel closes it with false.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PrintWizards.DoubleSide {
    /// <summary>
    /// Interaction logic for DoubleSidePrintWizard.xaml
    /// </summary>
    public partial class DoubleSidePrintWizard : Window {
        private DoubleSidePrintWizardPage[] _pages;
        private Int32 _curPage;
        private DoubleSidePrintSetting _setting;

        public DoubleSidePrintWizard(String key) {
            InitializeComponent();
            Key = key;
            _pages = new DoubleSidePrintWizardPage[6];
            _pages[0] = new PrinterTypePage();
            _pages[1] = new PreparePrintOrderPage();
            _pages[2] = new PrintOrderPage();
            _pages[3] = new PreparePrintDirectionPage();
            _pages[4] = new PrintDirectionPage();
            _pages[5] = new FinishPage();
            _curPage = 0;
            // When no saved setting exists for the key, a new one is created and named by the key,
            // so the pages still have a setting to bind to.
            if (!DoubleSidePrintSettingManager.GetPrinterSetting(Key, out _setting)) {
                _setting = new DoubleSidePrintSetting();
                _setting.Name = key;
            }
            DataContext = _setting;
            // UpdateUI is called here with no direction, so the first page is shown without its
            // enter hook.
            UpdateUI();
        }

        public String Key { get; private set; }

        private void UpdateUI(Boolean? viaNext = null) {
            // Clamps the index to the range 0 to 5, so a back or next step can never index outside
            // the six pages.
            if (_curPage < 0)
                _curPage = 0;
            if (_curPage >= _pages.Count())
                _curPage = _pages.Count() - 1;
            this.frame.Children.Clear();
            this.frame.Children.Add(_pages[_curPage]);
            _pages[_curPage].UpdateSetting(true);
            this.btnBack.IsEnabled = _curPage > 0;
            this.btnNext.IsEnabled = _curPage < _pages.Count();
            // For example, index 5 is the last of six pages, so its button reads Finish and
            // OnBtnNext closes the dialog instead of advancing.
            this.btnNext.Content = _curPage == _pages.Count() - 1 ? "_Finish" : "_Next >";

            // 调用进入此界面的方法
            if (viaNext != null) {
                if ((Boolean)viaNext)
                    _pages[_curPage].OnEnterViaNext();
                else
                    _pages[_curPage].OnEnterViaBack();
            }


        }

        private void OnBtnBack(object sender, RoutedEventArgs e) {
            // The page's own check can veto the move; a false result keeps the wizard on the
            // current page.
            if (_pages[_curPage].CheckBack() == false) {
                // 返回时的一些条件检测
            } else {
                _curPage--;
                UpdateUI(false);
            }
            e.Handled = true;
        }

        private void OnBtnNext(object sender, RoutedEventArgs e) {
            if (_pages[_curPage].CheckNext() == false) {
                // 前进时的检查失败
            } else {
                if (_curPage == _pages.Count() - 1) {//最后一页
                    this.DialogResult = true;
                } else {
                    _curPage++;
                    UpdateUI(true);
                }
            }
            e.Handled = true;
        }

        private void OnBtnCancel(object sender, RoutedEventArgs e) {
            this.DialogResult = false;
            e.Handled = true;
        }

        private void OnBtnHelp(object sender, RoutedEventArgs e) {
            IxvoLia.Win32Helpers.ShowContextHelp(this, 503);

            e.Handled = true;
        }
    }
}
