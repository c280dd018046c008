/*
 * Shows a small always-on-top numeric keypad beside a host panel and lays a read-only TextEdit
 * over that panel to display the value being typed. Callers set up to three multiplier buttons
 * with addButton or clearButtons, set the step with setStep, then call show; getValue, getStep and
 * unit read the results. Digit, point, minus and delete clicks all go through buttonMainClick,
 * which edits either the overlay or the step field, chosen by isActiveTextBoxStep through
 * changeControlVvod. A multiplier button parses the active text, multiplies it, and then either
 * returns to the overlay (step field) or marks the value as entered and hides the keypad through
 * the Deactivate handler, which otherwise restores the original text. Physical keys are turned
 * into button clicks by button_KeyDown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.ComponentModel;
using DevExpress.XtraEditors;
using System.Globalization;
using DevExpress.XtraEditors.Mask;

namespace ScreenKeyboard
{
    public partial class Keyboard : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Host panel from the constructor, cast with as, so it is null unless an XtraUserControl
        /// was passed; show then dereferences it, so callers must pass such a control.
        /// </summary>
        private DevExpress.XtraEditors.XtraUserControl tablo;

        /// <summary>
        /// Overlay docked into tablo; it holds the value being typed and is what getValue returns.
        /// </summary>
        private TextEdit textEditReplace = new TextEdit();
        /// <summary>
        /// Value passed to show; Deactivate writes it back unless a multiplier button confirmed the
        /// input.
        /// </summary>
        private String firstText;
        /// <summary>
        /// Last non-empty unit given to setStep; a later call with an empty unit leaves it as it
        /// was.
        /// </summary>
        private String unitText;

        //чтобы знать валидно ли прошел ввод значения, для нажатия на крестик
        private bool isActivateVvod;
        /// <summary>
        /// Set only when a multiplier button finishes input on the overlay; show clears it, and
        /// Deactivate restores firstText while it is false.
        /// </summary>
        private bool isVvodValue;
        /// <summary>
        /// True while the step field is the edit target; it is changed only through
        /// changeControlVvod.
        /// </summary>
        private bool isActiveTextBoxStep;

        //хранит множители кнопок (чтобы не MОещать с логикой свойств ToolTip и ImageTooltip (Image показывается только если Tooltip не активен)
        private List<double> multiplyers = new List<double>();

        /// <summary>
        /// Kept index-aligned with multiplyers: entry i is compared with the character looked up in
        /// unitLetter to click button i.
        /// </summary>
        private List<char> hotKey = new List<char>();

        /// <summary>
        /// Keys are KeysConverter strings of the pressed KeyData, modifiers included. Two keys can
        /// map to one character, so either key triggers the same button. Example: Shift+N gives
        /// 'Т', which clicks any button whose text starts with 'Т'.
        /// </summary>
        private Dictionary<String, Char> unitLetter = new Dictionary<String, Char>() { { "Shift+T", 'Т' },
                                                                                        {"Shift+N", 'Т'},
                                                                                        {"Shift+G", 'Г'},
                                                                                        {"Shift+U", 'Г'},
                                                                                        {"Shift+M", 'М'},
                                                                                        { "Shift+V", 'М'},
                                                                                        {"K", 'к'},
                                                                                        {"R", 'к'},
                                                                                        {"U", 'м' },
                                                                                        { "X", 'м'},
                                                                                        {"Y", 'н'},
                                                                                        {"N", 'н'},
                                                                                        {"P", 'п'}}; //для более удобной активации кнопок на клавиатуре

        /// <summary>
        /// Lets the handler skip exactly one Deactivate, the one its comment says arrives right
        /// after the window is first shown; every later Deactivate runs the hide logic.
        /// </summary>
        private bool isFirstDeactive = true;

        /// <summary>
        /// Chooses the decimal separator, mask culture, tooltip text and step label; show and
        /// setStep read it when called, so set it before calling them.
        /// </summary>
        private bool isRussianLang = true;

        public bool IsRussianLanguage
        {
            get
            {
                return isRussianLang;
            }
            set
            {
                isRussianLang = value;
            }
        }

        /// <summary>
        /// Конструктор окна клавиатуры
        /// </summary>
        /// <param name="control">Пользовательская панель, на которой будет отображаться клавиатура</param>
        public Keyboard(object control)
        {
            // Controls must exist before the overlay and sizes below are touched.
            InitializeComponent();

            //получаем ссылку на панель
            this.tablo = control as XtraUserControl;

            //накладываем планельку для вывода кнопок на tablo
            textEditReplace.Parent = tablo;
            // Fill docking makes the overlay cover the whole panel.
            textEditReplace.Dock = DockStyle.Fill;
            textEditReplace.ReadOnly = true;

            // The designed size is saved, and the form is shown and hidden at zero size so its
            // window is created without anything visible appearing; the size is then restored.
            Size size = Size;
            this.Size = new Size(0, 0);

            //для активации класса
            this.Show();
            this.Hide();

            this.Size = size;
        }

        /// <summary>
        /// показ тачклавиатуры:
        /// </summary>
        /// <param name="value">значение до нажатия пользователем кнопки</param>
        /// <param name="bFloat">true - вещественное</param>
        /// <param name="bSubzero">true - отрицательное</param>
        public void show(String value, bool bFloat, bool bSubzero)
        {
            // Resets the per-session flags and controls, lays out the multiplier buttons, and
            // places the form centred under the panel. For example, a 200-wide panel and a
            // 170-wide form give offsetX 15. If the form would pass the screen bottom it moves
            // above the panel.
            button_del.ToolTip = isRussianLang ? "Стереть символ" : "Erase last symbol";
    
            // With isActivateVvod false, the first key press clears the shown value instead of
            // appending to it.
            isActivateVvod = isVvodValue = isActiveTextBoxStep = false;
            button_point.Text = isRussianLang ? "," : ".";
            // buttonMainClick also checks button_point.Enabled, so integer input can never gain a
            // separator.
            button_point.Enabled = bFloat; //допускаем ввод сепаратора для вещественного типа
            button_minus.Enabled = bSubzero; //допускаем отрицательных значений

            // Saved so that cancelling restores exactly this text.
            firstText = value;
            textEditReplace.Text = value;
            textEditReplace.Size = tablo.Size;

            // MaskType None applies no mask; the culture's decimal separator is set to match the
            // point button's text.
            textEditReplace.Properties.Mask.Culture = new CultureInfo(isRussianLang ? "ru-RU" : "en-US");
            textEditReplace.Properties.Mask.MaskType = MaskType.None;
            textEditReplace.Properties.Mask.UseMaskAsDisplayFormat = true;
            textEditReplace.Properties.Mask.Culture.NumberFormat.CurrencyDecimalSeparator = button_point.Text;
            // Clicking the overlay marks input as started (see TextEditReplace_Click).
            textEditReplace.Click += TextEditReplace_Click;

            textEditReplace.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;


            // All three are hidden, and the switch below shows only as many as there are
            // multipliers.
            button_one.Hide();
            button_two.Hide();
            button_three.Hide();
            //если кнопки не использовались, то добавляем одну по умолчанию
            if (multiplyers.Count == 0)
                multiplyers.Add(1);
            else //иначе изображение очищаем
                button_one.ImageOptions.Image = null;

            //подстраиваем кнопки под кол-во новых кнопок:
            switch (multiplyers.Count)
            {
                // One button fills the area from button_4's row down to the separator's bottom: 2
                // + 130 - 35 = 97 px tall, starting at Y 35.
                case 1:
                    button_one.Location = new System.Drawing.Point(button_one.Location.X, button_4.Location.Y);
                    button_one.Height = separatorVert.Height + separatorVert.Location.Y - button_4.Location.Y;

                    button_one.Show();
                    break;

                // The same 97 px area is split into two: height 97/2 - 1 = 47; button_two starts
                // at Y 35 and button_one at 68 + 31/2 + 1 = 84.
                case 2:
                    button_one.Location = new System.Drawing.Point(button_one.Location.X, button_1.Location.Y + (button_1.Height / 2 + 1));
                    button_two.Location = new System.Drawing.Point(button_two.Location.X, button_4.Location.Y);

                    button_one.Height = (separatorVert.Location.Y + separatorVert.Height - button_4.Location.Y) / 2 - 1;
                    button_two.Height = button_one.Height;

                    button_one.Show();
                    button_two.Show();
                    break;

                // Each button lines up with a keypad row (0, 1 and 4) and takes that row's 31 px
                // height.
                case 3:
                    button_one.Location = new System.Drawing.Point(button_one.Location.X, button_0.Location.Y);
                    button_two.Location = new System.Drawing.Point(button_two.Location.X, button_1.Location.Y);
                    button_three.Location = new System.Drawing.Point(button_three.Location.X, button_4.Location.Y);

                    button_one.Height = button_0.Height;
                    button_two.Height = button_one.Height;
                    button_three.Height = button_one.Height;

                    button_one.Show();
                    button_two.Show();
                    button_three.Show();
                    break;
            }

            //вычисляем встраиваемые отступы, чтобы встроить клавиатуру в предпочтительную координату
            int offsetX = (tablo.Width - Width) / 2;
            //ставим под и по центру
            Location = tablo.PointToScreen(new Point(offsetX, tablo.Height));

            //если клавиатуру нельзя поставить снизу, то отображаем сначала
            if (Location.Y + Height > Screen.GetBounds(tablo).Height)
                Location = new Point(Location.X, Location.Y - tablo.Height - Height);
            //если справа не хватает места, то к оси X добавляем возникшее смещение
            if(Location.X + Width > Screen.GetBounds(tablo).Width)
                Location = new Point(Location.X + offsetX, Location.Y);


            //если клавиатура была вызвана после клика по textEditStep, то сбрасываем окно ввода клавиатуры на основной
            changeControlVvod(false);

            //устанавливаем поверх textBox'а для ввода значения
            tablo.BringToFront();
            // Brought to the front after tablo, so the overlay covers the panel's own controls.
            textEditReplace.BringToFront();
            textEditReplace.Show();

            //выделяем весь текст для ввода
            textEditReplace.SelectionStart = 0;
            // Only visual; because isActivateVvod is false, the first digit replaces the text
            // anyway.
            textEditReplace.SelectionLength = textEditReplace.Text.Length;

            // Must follow positioning so the form appears in its final place.
            Show();

            //сбрасываем выделение у textEditStep
            textEditStep.SelectionLength = 0;

            // Same choice as the Return key handler: button_two when several buttons show,
            // otherwise button_one.
            if (button_two.Visible == false && button_three.Visible == false)
                button_one.Focus();
            else
                button_two.Focus();
        }

        /// <summary>
        /// Marks input as started, so the next digit appends to the shown value instead of clearing
        /// it. For example, with "12" shown, clicking here and pressing 3 gives "123"; without the
        /// click it gives "3". Activate brings the keypad back into focus.
        /// </summary>
        private void TextEditReplace_Click(object sender, EventArgs e)
        {
            isActivateVvod = true;
            Activate();
        }

        /// <summary>
        /// Fills the next free slot by current count: the first call sets button_one, the second
        /// button_two, the third button_three; later calls change nothing. show adds a default
        /// multiplier of 1 when the list is empty, and it stays until clearButtons, so call
        /// clearButtons before adding a new set.
        /// </summary>
        public void addButton(String text, double multiplier)
        {
            switch (multiplyers.Count)
            {
                case 0:
                    button_one.Text = text;
                    break;

                case 1:
                    button_two.Text = text;
                    break;

                case 2:
                    button_three.Text = text;
                    break;
            }

            // The cap of three keeps multiplyers and hotKey the same length as the three buttons.
            if (multiplyers.Count < 3)
            {
                multiplyers.Add(multiplier);

                // Only buttons added with non-empty text get a hotkey: their first character.
                // Other buttons hold a space, which no key maps to, so position i in hotKey
                // matches button i.
                hotKey.Add(text != null && text.Length != 0 ? text[0] : ' ');
            }
        }

        /// <summary>
        /// Both lists are cleared together to keep their indices aligned; button texts and images
        /// stay until the next addButton overwrites them.
        /// </summary>
        public void clearButtons()
        {
            multiplyers.Clear();
            hotKey.Clear();
        }

        /// <summary>
        /// Same slot order as the text overload, with the image in place of text.
        /// </summary>
        public void addButton(Image img, double multiplier)
        {
            switch (multiplyers.Count)
            {
                case 0:
                    button_one.Image = img;
                    break;

                case 1:
                    button_two.Image = img;
                    break;

                case 2:
                    button_three.Image = img;
                    break;
            }

            // Image buttons get a space in hotKey, which no key maps to.
            if (multiplyers.Count < 3)
            {
                multiplyers.Add(multiplier);
                hotKey.Add(' ');
            }
        }

        /// <summary>
        /// Возвращает текущий шаг
        /// </summary>
        public decimal getStep()
        {
            // Parses with the current thread culture; text that is not a number makes
            // Convert.ToDecimal throw FormatException.
            return Convert.ToDecimal(textEditStep.Text);
        }

        /// <summary>
        /// Возвращает значение, которое ввёл пользователь
        /// </summary>
        public String getValue()
        {
            // After a multiplier button this is the multiplied result; after cancelling it is
            // firstText again.
            return textEditReplace.Text;
        }

        /// <summary>
        /// The label switches language only when it differs from the wanted one, so repeated calls
        /// do not keep shifting the field. Russian moves the field to X 31 and widens it by 6;
        /// English moves it to X 37 and narrows it by 6.
        /// </summary>
        public void setStep(decimal step, String unit)
        {
            const int length = 31;
            const int lengthRus = 37;

            if (labelStep.Text == "Step" && isRussianLang)
            {
                labelStep.Text = "Шаг";
                textEditStep.Location = new Point(length, textEditStep.Location.Y);
                textEditStep.Width += (lengthRus - length);
            }
            else if(labelStep.Text != "Step" && !isRussianLang)
            {
                labelStep.Text = "Step";
                textEditStep.Location = new Point(lengthRus, textEditStep.Location.Y);
                textEditStep.Width -= (lengthRus - length);
            }

            // Written with the current culture, the same culture getStep parses with.
            textEditStep.Text = step.ToString();
            // Fits the form 7 px below the step field: Y 139 + height 20 + 7 gives 166.
            Height = textEditStep.Location.Y + textEditStep.Height + 7;

            // The unit label is right-aligned to the separator's right edge at 2 + 158 = 160, and
            // the field's right edge is moved to the label's left edge. With a label width of 15
            // the label sits at X 145; a field at X 37 with width 72 gives 37 + 72 - 145 = -36, so
            // its width grows to 108.
            if(unit != null && unit.Length != 0)
            {
                labelUnit.Text = unit;
                labelUnit.Location = new Point(
                    separatorHoriz.Location.X + separatorHoriz.Width - labelUnit.Width, 
                    labelUnit.Location.Y);

                unitText = unit;

                textEditStep.Width -= textEditStep.Location.X + textEditStep.Width - labelUnit.Location.X;
            }
        }

        /// <summary>
        /// Also called directly by buttonReturnClick to close after confirmed input. The order is:
        /// skip the first deactivation, stay open if the cursor is over the overlay, restore the
        /// old value if nothing was confirmed, then hide.
        /// </summary>
        private void ScreenKeyboard_Deactivate(object sender, EventArgs e)
        {
            //деактивация происходит сразо потом
            //после показа, чтобы этого не произошло
            //используем глобальную переменную
            if(isFirstDeactive)
            {
                isFirstDeactive = false;
                return;
            }

            //если пользователь кликнул по textView (который может переключить активность textView'шек)
            if(clickTextBoxReplace())
                return;

            //если не был введён значение, то ставим старое значение в textView и скрываем
            if (isVvodValue == false)
                textEditReplace.Text = firstText;

            // Returns the panel behind its siblings and removes the overlay, undoing what show set
            // up.
            tablo.SendToBack();
            textEditReplace.Hide();
            Hide();
        }

        /// <summary>
        /// Handles every keypad button except the multiplier buttons. The sender's Name picks the
        /// action, and the text edited is the step field or the overlay.
        /// </summary>
        private void buttonMainClick(object sender, System.EventArgs e)
        {
            //для простого доступа к TextBox'у вещественного или целого типа
            //удобнее использовать одну ссылку:
            TextEdit currentText;

            //если textView для ввода значения еще не активен, то активируем ее:
            //но исключаем клик на textEditStep (пользователь вводит шаг)
            if (isActivateVvod == false && isActiveTextBoxStep == false)
            {
                // First press of a session clears the overlay so typing replaces the old value;
                // this is skipped while editing the step.
                textEditReplace.Text = "";
                isActivateVvod = true;
            }

            //доступ к выбранному для ввода textView'у:
            currentText = isActiveTextBoxStep ? textEditStep : textEditReplace;
            // Keeps the edited editor in front of the other.
            currentText.BringToFront();

            //если нажата кнопка убрать один символ или точка или минус (1 раз)
            switch (((DevExpress.XtraEditors.SimpleButton)sender).Name)
            {
                // In the step field it removes the character before the caret: "25" with the caret
                // at 1 becomes "5" with the caret at 0, and a caret at 0 does nothing. On the
                // overlay it removes the last character.
                case "button_del":
                    if (isActiveTextBoxStep)
                    {
                        if (currentText.Text.Length == 0)
                            break;

                        int noPos = textEditStep.SelectionStart - 1;
                        if (noPos <= -1) break;

                        textEditStep.Text = textEditStep.Text.Remove(noPos, 1);
                        textEditStep.Select(noPos, 0);
                    }
                    else
                    {
                        if (currentText.Text.Length == 0)
                            break;
                        else
                            currentText.Text = currentText.Text.Remove(currentText.Text.Length - 1, 1);
                    }
                    break;

                // Adds one separator at most, checking both ',' and '.' whatever the language;
                // empty text becomes "0," (or "0.") first, and the caret moves to the end.
                case "button_point":
                    if (!currentText.Text.Contains(",") && !currentText.Text.Contains(".") && button_point.Enabled)
                    {
                        if (currentText.Text.Length == 0)
                            currentText.Text = "0";
                        currentText.Text += button_point.Text;

                        pasteEndPosCursor(currentText);
                    }
                    break;

                // Toggles a leading minus: "5" becomes "-5", "-5" becomes "5", and "" becomes "-".
                case "button_minus":
                    if (currentText.Text.Length > 0 && currentText.Text[0] == '-')
                        currentText.Text = currentText.Text.Remove(0, 1);
                    else
                        currentText.Text = '-' + currentText.Text;
                    break;

                // Digit buttons insert their own text, so a button's Text must stay a single
                // digit.
                default:
                    pasteText(currentText, ((DevExpress.XtraEditors.SimpleButton)sender).Text);
                    break;
            }

            //обновляем TextBox
            currentText.Refresh();

            ///если кнопка не единственная, то
            ///сбрасывает фокус с новой кнопки (т.к.
            ///иначе отображается для нее изображение)
            if (button_two.Visible == false && button_three.Visible == false)
                button_one.Focus();
            else
                button_two.Focus();
        }

        /// <summary>
        /// кн. возврата 
        /// </summary>
        private void buttonReturnClick(object sender, System.EventArgs e)
        {
            // The sender's Name chooses the multiplier index: button_one 0, button_two 1,
            // button_three 2.
            double multiply = 0;

            switch(((DevExpress.XtraEditors.SimpleButton)sender).Name)
            {
                case "button_one":
                    multiply = multiplyers[0];
                    break;

                case "button_two":
                    multiply = multiplyers[1];
                    break;

                case "button_three":
                    multiply = multiplyers[2];
                    break;
            }

            //получаем доступ к изменению активного textView'шки:
            double newValue = 0;
            TextEdit currentText = isActiveTextBoxStep ? textEditStep : textEditReplace;

            //защита от нажатия пустого textBox'а
            if (currentText.Text == "" || currentText.Text == "-")
                currentText.Text = "0";

            // Parses with the current thread culture; if parsing fails, newValue stays 0 and the
            // result is "0". Example: "1,5" under a comma culture with multiplier 1000 gives
            // "1500". Empty text or a lone "-" was already turned into "0".
            double.TryParse(currentText.Text, out newValue);
            currentText.Text = (newValue * multiply).ToString();

            //если значение было введено в textEditStep, то остаемся в программе:
            if (isActiveTextBoxStep)
            {
                // A step result stays in the step field; editing returns to the overlay and the
                // keypad stays open.
                changeControlVvod(false);
                return;
            }

            //иначе логируем введение пользователем значение
            //и скрываем клаву
            isVvodValue = true;
            // Setting isVvodValue first stops the Deactivate handler from writing firstText back
            // over the result.
            ScreenKeyboard_Deactivate(sender, e);
        }

        /// <summary>
        /// Any click on the step field, the hidden template editors included, makes the step field
        /// the edit target.
        /// </summary>
        private void textEditStep_Properties_Click(object sender, EventArgs e)
        {
            changeControlVvod(true);
        }

        /// <summary>
        /// A click on the form background returns editing to the overlay.
        /// </summary>
        private void Keyboard_MouseClick(object sender, MouseEventArgs e)
        {
            changeControlVvod(false);
        }

        private void textEditStep_MouseClick(object sender, MouseEventArgs e)
        {
            changeControlVvod(true);
        }

        /// <summary>
        /// The unit last passed to setStep, or null if none was ever given.
        /// </summary>
        public String unit()
        {
            return unitText;
        }

        #region функции вывода кнопок

        /// <summary>
        /// In the step field the text replaces the selection and the caret goes one past the insert
        /// point. For example, "120" with "2" selected and 5 pressed gives "150" with the caret at
        /// 2. On the overlay the text is always appended and the selection is ignored.
        /// </summary>
        private void pasteText(TextEdit controlEdit, String text)
        {
            String content = controlEdit.Text;

            int startPos = controlEdit.SelectionStart;
            int length = controlEdit.SelectionLength;

            if (isActiveTextBoxStep)
            {
                controlEdit.Text = content.Substring(0, startPos) + text + content.Substring(startPos + length);
                controlEdit.Select(startPos + 1, 0);
            }
            else
                controlEdit.Text += text;
        }


        /// <summary>
        /// Перемещаем курсор в конец текста:
        /// </summary>
        private void pasteEndPosCursor(TextEdit controlEdit)
        {
            // Used after adding a separator so further digits follow it.
            controlEdit.Select(controlEdit.Text.Length, 0);
        }


        /// <summary>
        /// Mouse capture changing on the step field also makes it the target.
        /// </summary>
        private void textEditStep_MouseCaptureChanged(object sender, EventArgs e)
        {
            changeControlVvod(true);
        }

        /// <summary>
        /// активация ввода значения с textView (true) или textEditStep(false):
        /// </summary>
        /// <param name="isControlStep">Если true, то значение для ввода в textEditStep</param>
        private void changeControlVvod(bool isControlStep)
        {
            // The target editor gets tEditEnabled's colours and the other editor gets
            // tEditDisabled's, a disabled editor, so the user sees which one receives input.
            isActiveTextBoxStep = isControlStep;

            textEditReplace.ForeColor = isControlStep ? tEditDisabled.ForeColor : tEditEnabled.ForeColor;
            textEditReplace.BackColor = isControlStep ? tEditDisabled.BackColor : tEditEnabled.BackColor;

            textEditStep.ForeColor = isControlStep ? tEditEnabled.ForeColor : tEditDisabled.ForeColor;
            textEditStep.BackColor = isControlStep ? tEditEnabled.BackColor : tEditDisabled.BackColor;
        }

        /// <summary>
        /// выполняет проверку, нажал ли пользователь на textEditReplace
        /// </summary>
        private bool clickTextBoxReplace()
        {
            // Compares the cursor's screen position with the overlay's screen rectangle using
            // strict comparisons, so edge pixels count as outside. For an overlay at (100,200)
            // sized 80x20, a hit needs 100<X<180 and 200<Y<220. A hit also returns editing to the
            // overlay.
            Point pLeftEdge = textEditReplace.PointToScreen(new Point(0, 0));
            Point pRightEdge = textEditReplace.PointToScreen(new Point(textEditReplace.Width, textEditReplace.Height));

            if (Cursor.Position.X > pLeftEdge.X)
                if (Cursor.Position.X < pRightEdge.X)
                    if (Cursor.Position.Y > pLeftEdge.Y)
                        if (Cursor.Position.Y < pRightEdge.Y)
                        {
                            changeControlVvod(false);
                            return true;
                        }

            return false;
        }
       

        #endregion

        #region для нажатия на кнопки клавиатуры
        /// <summary>
        /// Invokes button actions while it used
        /// by keyboard in real time
        /// </summary>
        private void button_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyPreview is on, so the form gets keys before the focused button. Top-row and
            // numpad digits, separators, Backspace and minus keys are turned into clicks on the
            // matching on-screen buttons.
            switch (e.KeyCode)
            {
                case System.Windows.Forms.Keys.D0:
                case System.Windows.Forms.Keys.NumPad0:
                    button_0.PerformClick();
                    break;

                case System.Windows.Forms.Keys.D1:
                case System.Windows.Forms.Keys.NumPad1:
                    button_1.PerformClick();
                    break;

                case System.Windows.Forms.Keys.D2:
                case System.Windows.Forms.Keys.NumPad2:
                    button_2.PerformClick();
                    break;

                case System.Windows.Forms.Keys.D3:
                case System.Windows.Forms.Keys.NumPad3:
                    button_3.PerformClick();
                    break;

                case System.Windows.Forms.Keys.D4:
                case System.Windows.Forms.Keys.NumPad4:
                    button_4.PerformClick();
                    break;

                case System.Windows.Forms.Keys.D5:
                case System.Windows.Forms.Keys.NumPad5:
                    button_5.PerformClick();
                    break;

                case System.Windows.Forms.Keys.D6:
                case System.Windows.Forms.Keys.NumPad6:
                    button_6.PerformClick();
                    break;

                case System.Windows.Forms.Keys.D7:
                case System.Windows.Forms.Keys.NumPad7:
                    button_7.PerformClick();
                    break;

                case System.Windows.Forms.Keys.D8:
                case System.Windows.Forms.Keys.NumPad8:
                    button_8.PerformClick();
                    break;

                case System.Windows.Forms.Keys.D9:
                case System.Windows.Forms.Keys.NumPad9:
                    button_9.PerformClick();
                    break;

                case System.Windows.Forms.Keys.Decimal:
                case System.Windows.Forms.Keys.Oemcomma:
                case System.Windows.Forms.Keys.OemPeriod:
                    button_point.PerformClick();
                    break;

                case System.Windows.Forms.Keys.Back:
                    button_del.PerformClick();
                    break;

                case System.Windows.Forms.Keys.Subtract:
                case System.Windows.Forms.Keys.OemMinus:
                    button_minus.PerformClick();
                    break;

                case System.Windows.Forms.Keys.Return:
                case System.Windows.Forms.Keys.Execute:
                    // Presses the same button that show and buttonMainClick give focus to.
                    if (button_two.Visible == false && button_three.Visible == false)
                        button_one.PerformClick();
                    else
                        button_two.PerformClick();
                    break;

                case System.Windows.Forms.Keys.Escape:
                    // Only hides the form, leaving the overlay, its text and the panel order as
                    // they are, unlike the Deactivate path.
                    Hide();
                    break;

                default:

                   // KeyData, modifiers included, is turned into a string such as "Shift+N" and
                   // looked up; keys missing from unitLetter leave '\0'.
                   Char keyChar = '\0';
                   try
                   {
                         keyChar = unitLetter[kc.ConvertToString(e.KeyData)];
                   }
                   catch(KeyNotFoundException)
                   {
                   }

                    // The lowest matching index wins, and the inner break stops after one click,
                    // so two buttons with the same first letter make only the first one reachable.
                    for (int i = 0; i < hotKey.Count; i++)
                        if (hotKey[i] == keyChar)
                        {
                            switch (i)
                            {
                                case 0:
                                    button_one.PerformClick();
                                    break;
                                case 1:
                                    button_two.PerformClick();
                                    break;
                                case 2:
                                    button_three.PerformClick();
                                    break;
                            }
                            break;
                        }
                    break;
            }
        }

        /// <summary>
        /// Shared converter producing the key strings that unitLetter's keys are written in.
        /// </summary>
        private System.Windows.Forms.KeysConverter kc = new System.Windows.Forms.KeysConverter();

        #endregion

        /// <summary>
        /// Keypad controls declared here and created in InitializeComponent; buttonMainClick tells
        /// them apart by their Name strings.
        /// </summary>
        SimpleButton button_7;
        SimpleButton button_8;
        SimpleButton button_9;
        SimpleButton button_4;
        SimpleButton button_5;
        SimpleButton button_6;
        SimpleButton button_1;
        SimpleButton button_2;
        SimpleButton button_3;
        SimpleButton button_0;
        SimpleButton button_minus;
        SimpleButton button_point;
        SimpleButton button_del;

        /// <summary>
        /// Multiplier buttons; their order matches index 0, 1 and 2 in multiplyers and hotKey.
        /// </summary>
        SimpleButton button_one;
        SimpleButton button_two;
        SimpleButton button_three;

        SeparatorControl separatorHoriz;
        SeparatorControl separatorVert;

        TextEdit textEditStep;
        LabelControl labelStep;
        LabelControl labelUnit;

        /// <summary>
        /// Hidden editors kept only as colour templates for changeControlVvod.
        /// </summary>
        TextEdit tEditDisabled;
        TextEdit tEditEnabled;
    }
}
