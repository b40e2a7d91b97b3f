/*
 * Implements a four-function calculator dialog with a currency-exchange side panel. Digit and
 * point buttons build operandText through AppendInput, and each operator button calls operate.
 * operate folds the typed operand into runningTotal for "+" and "-", or into leftFactor for "*"
 * and "÷", so products and quotients are worked out before sums. Equals writes the final value to
 * result and shows the whole expression with its answer; when the owner is an EntryForm, equals
 * and both exchange buttons hand result to its Value. The exchange panel is revealed by widening
 * the form, and the selected row's rate is kept in the list view's Tag for the conversion buttons.
 */
using System;
using System.Drawing;
using ELLADOR.KeepMoney.Configuration;
using ELLADOR.KeepMoney.Data;
using ELLADOR.KeepMoney.Forms;
using ELLADOR.KeepMoney.Util;
using System.Windows.Forms;
using ELLADOR.KeepMoney.Properties;

namespace ELLADOR.KeepMoney.Forms
{
	/// <summary>
	/// 计算器窗口
	/// </summary>
	public class CalcForm : ELLADOR.KeepMoney.Forms.ParentForm {
		/// <summary>
		/// operandText holds the digits of the operand being typed; null means no digit has been entered
		/// since the last operator or equals.
		/// </summary>
		private string operandText = null;
		/// <summary>
		/// Holds the last operator or point pressed ("+", "-", "*", "÷", "=", "."), or null after a
		/// digit; operate uses it to ignore or swap operators typed twice in a row.
		/// </summary>
		private string lastKey = null;
		/// <summary>
		/// Text form of the left side of a pending product or quotient, already collapsed over the
		/// earlier "*" and "÷" in the same term.
		/// </summary>
		private string leftFactor = null;
		/// <summary>
		/// Sum of the terms finished so far, to which the next term is added or from which it is
		/// subtracted according to sign.
		/// </summary>
		private decimal runningTotal = 0;
		/// <summary>
		/// A pending "+" or "-" lives in sign with its running total in runningTotal. A pending "*" or "÷"
		/// lives in mulDivOp with its left factor in leftFactor, so multiplication and division bind
		/// tighter than addition and subtraction.
		/// </summary>
		private enum Oper { Add, Subtract, Equal, Multiply, Divide }
		/// <summary>
		/// Last answer from equals or an exchange button. Operators pressed right after equals
		/// start from it, and Cancel does not reset it.
		/// </summary>
		private decimal result = 0;
		private string fromResult = null;
		private string sign = null;
		/// <summary>
		/// Set to "eq" right after equals, a clear, or form start. In that state the next digit
		/// replaces the display, and the next operator starts from result.
		/// </summary>
		private string afterEquals = "eq";
		private string mulDivOp = null;

		private System.Windows.Forms.Button num1;
		private System.Windows.Forms.Button num2;
		private System.Windows.Forms.Button num3;
		private System.Windows.Forms.Button add;
		private System.Windows.Forms.Button sub;
		private System.Windows.Forms.Button equ;
		private System.Windows.Forms.Button num4;
		private System.Windows.Forms.Button num5;
		private System.Windows.Forms.Button num6;
		private System.Windows.Forms.Button num7;
		private System.Windows.Forms.Button num8;
		private System.Windows.Forms.Button num9;
		private System.Windows.Forms.Button Cancel;
		private System.Windows.Forms.Button mul;
		private System.Windows.Forms.Button div;
		private System.Windows.Forms.Button num0;
		private System.Windows.Forms.Button dot;
		/// <summary>
		/// A label that shows the whole expression as typed, not just the current operand.
		/// </summary>
		private System.Windows.Forms.Label textBoxString;
		private System.Windows.Forms.Button buttonExchange;
		/// <summary>
		/// Holds the exchange rates; its Tag carries the selected row's rate as a decimal.
		/// </summary>
		private System.Windows.Forms.ListView listViewExchange;
		private System.Windows.Forms.Button buttonExchangeOut;
		private System.Windows.Forms.Button buttonExchangeIn;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 构造函数
		/// </summary>
		public CalcForm() {
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			Program.Translation.ApplyTo(this);
			this.Icon = ELLADOR.KeepMoney.Properties.Resources.rmb;
		}

		#region WinForm开发者代码
		private void CalcForm_Load(object sender, System.EventArgs e) {
			this.textBoxString.Text = "0.";
			// When owned by the main form, the calculator is centred horizontally on the primary
			// screen's work area, just below the owner's top edge. Otherwise it opens at the mouse
			// pointer.
			if (this.Owner is MainForm)
				this.Location = new Point((Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2, this.Owner.Top + 5);
			else
				this.Location = Control.MousePosition;
		}
		#endregion

		#region 窗体初始化

		private void add_Click(object sender, System.EventArgs e) {
            operate(Oper.Add);
		}

		private void sub_Click(object sender, System.EventArgs e) {
            operate(Oper.Subtract);
		}

		private void equ_Click(object sender, System.EventArgs e) {
            operate(Oper.Equal);
			// Passes the answer to an owning entry form; if equals was ignored, result still holds
			// the earlier answer.
			if (this.Owner is EntryForm)
				((EntryForm) this.Owner).Value = this.result;
		}

		private void mul_Click(object sender, System.EventArgs e) {
			operate(Oper.Multiply);
		}

		private void div_Click(object sender, System.EventArgs e) {
			operate(Oper.Divide);
		}

		private void Cancel_Click(object sender, System.EventArgs e) {
			// Resets the expression and display but not result or leftFactor. It sets afterEquals,
			// so the next operator continues from the previous answer.
			this.operandText = null;
			this.lastKey = null;
			this.textBoxString.Text = "0.";
			this.runningTotal = 0;
			this.sign = null;
			this.mulDivOp = null;
			this.afterEquals = "eq";
		}

		private void num0_Click(object sender, System.EventArgs e) {
			AppendInput("0");
		}

		private void num1_Click(object sender, System.EventArgs e) {
			AppendInput("1");
		}

		private void num2_Click(object sender, System.EventArgs e) {
			AppendInput("2");
		}

		private void num3_Click(object sender, System.EventArgs e) {
			AppendInput("3");
		}

		private void num4_Click(object sender, System.EventArgs e) {
			AppendInput("4");
		}

		private void num5_Click(object sender, System.EventArgs e) {
			AppendInput("5");
		}

		private void num6_Click(object sender, System.EventArgs e) {
			AppendInput("6");
		}

		private void num7_Click(object sender, System.EventArgs e) {
			AppendInput("7");
		}

		private void num8_Click(object sender, System.EventArgs e) {
			AppendInput("8");
		}

		private void num9_Click(object sender, System.EventArgs e) {
			AppendInput("9");
		}

		private void dot_Click(object sender, System.EventArgs e) {
			// A point needs at least one digit before it, cannot follow another point, and appears
			// at most once per operand.
			if (operandText == null)
				return;
			if (lastKey == ".")
				return;
			if (operandText.Contains("."))
				return;
			AppendInput(".");
			lastKey = ".";
		}
		#endregion

		#region 私有方法
		public void AppendInput(string num) {
			// An operand that is exactly "0" accepts only a point, so leading zeros such as "05"
			// cannot be typed, while "0.5" still can.
			if (operandText == "0") {
				if (num != ".")
					return;
			}
			lastKey = null;
			fromResult = null;

			// The first digit after equals, a clear, or start replaces the display ("0." or the
			// old expression) instead of appending to it.
			if (afterEquals == "eq") {
				afterEquals = null;
				if (fromResult != "yes")
					this.textBoxString.Text = null;
			}
			this.textBoxString.Text += num;
			operandText += num;
		}

		private void operate(Oper o) {
			// A zero divisor is refused before anything is computed; a point and more digits can
			// still make it non-zero.
			if (mulDivOp == "÷" && operandText != null && Convert.ToDecimal(operandText) == 0) {
				MessageBox.Show(new DivideByZeroException().Message, AppDefines.fullName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			switch (o) {
				case Oper.Add:
					// Right after equals or a clear, the expression starts from result, which is 0
					// before any equals. The display is rewritten as that value followed by the
					// operator.
					if (afterEquals == "eq") {
						lastKey = "+";
                        this.textBoxString.Text = this.result.ToString() + "+";
						runningTotal = this.result;
						sign = "+";
						mulDivOp = null;
						operandText = null;
						fromResult = "yes";
						afterEquals = null;
					} else {
						// Operators directly after "+", "÷", "*" or "=" are ignored. A "-"
						// directly after another "-" is ignored as well, because operandText would be
						// null.
						if (lastKey == "+" || lastKey == "=" || lastKey == "÷" || lastKey == "*")
							return;
						// A "+" directly after "-" replaces it in the display and in sign, instead
						// of adding a second operator.
						if (lastKey == "-") {
							lastKey = "+";
							this.textBoxString.Text = this.textBoxString.Text.Remove(this.textBoxString.Text.Length - 1, 1) + "+";
							sign = "+";
						} else {
							// A pending product or quotient is finished first and then folded into
							// runningTotal with the pending sign. For example, 2+3*4 followed by "+" gives
							// runningTotal = 2 + 3*4 = 14.
							if (mulDivOp != null) {
								if (mulDivOp == "*") {
									if (sign == "+") {
										runningTotal = runningTotal + Convert.ToDecimal(leftFactor) * Convert.ToDecimal(operandText);
									} else if (sign == "-") {
										runningTotal = runningTotal - Convert.ToDecimal(leftFactor) * Convert.ToDecimal(operandText);
									} else
										runningTotal = Convert.ToDecimal(leftFactor) * Convert.ToDecimal(operandText);
								} else if (mulDivOp == "÷") {
									if (sign == "+") {
										runningTotal = runningTotal + Convert.ToDecimal(leftFactor) / Convert.ToDecimal(operandText);
									} else if (sign == "-") {
										runningTotal = runningTotal - Convert.ToDecimal(leftFactor) / Convert.ToDecimal(operandText);
									} else
										runningTotal = Convert.ToDecimal(leftFactor) / Convert.ToDecimal(operandText);
								}
							} else {
								// With no pending product, the typed operand joins runningTotal
								// according to sign, or becomes runningTotal when no sign is set
								// (the first term). For example, 5-2 followed by "+" gives
								// runningTotal 3.
								if (sign != null) {
									if (sign == "+")
										runningTotal += Convert.ToDecimal(operandText);
									else if (sign == "-") {
										runningTotal -= Convert.ToDecimal(operandText);
									}
								} else if (sign == null) {
									runningTotal = Convert.ToDecimal(operandText);
								}
							}
							// The term is consumed, so operandText is cleared and the new sign
							// waits for the next operand.
							mulDivOp = null;
							operandText = null;
							lastKey = "+";
							this.textBoxString.Text += "+";
							sign = "+";
						}
					}
					break;

				// Subtraction mirrors addition with "+" and "-" swapped. Because "-" is ignored
				// directly after "*" or "÷", it cannot start a negative operand there.
				case Oper.Subtract:
					if (afterEquals == "eq") {
						lastKey = "-";
                        this.textBoxString.Text = this.result.ToString() + "-";
                        runningTotal = this.result;
						sign = "-";
						mulDivOp = null;
						operandText = null;
						fromResult = "yes";
						afterEquals = null;
					} else {
						if (lastKey == "-" || lastKey == "=" || lastKey == "÷" || lastKey == "*")
							return;
						if (lastKey == "+") {
							lastKey = "-";
							this.textBoxString.Text = this.textBoxString.Text.Remove(this.textBoxString.Text.Length - 1, 1) + "-";
							sign = "-";
						} else {
							if (mulDivOp != null) {
								if (mulDivOp == "*") {
									if (sign == "+") {
										runningTotal = runningTotal + Convert.ToDecimal(leftFactor) * Convert.ToDecimal(operandText);
									} else if (sign == "-") {
										runningTotal = runningTotal - Convert.ToDecimal(leftFactor) * Convert.ToDecimal(operandText);
									} else
										runningTotal = Convert.ToDecimal(leftFactor) * Convert.ToDecimal(operandText);
								}
								if (mulDivOp == "÷") {
									if (sign == "+") {
										runningTotal = runningTotal + Convert.ToDecimal(leftFactor) / Convert.ToDecimal(operandText);
									} else if (sign == "-") {
										runningTotal = runningTotal - Convert.ToDecimal(leftFactor) / Convert.ToDecimal(operandText);
									} else
										runningTotal = Convert.ToDecimal(leftFactor) / Convert.ToDecimal(operandText);
								}
							} else {
								if (sign != null) {
									if (sign == "+")
										runningTotal += Convert.ToDecimal(operandText);
									else if (sign == "-") {
										runningTotal -= Convert.ToDecimal(operandText);
									}
								} else if (sign == null) {
									runningTotal = Convert.ToDecimal(operandText);
								}
							}
							mulDivOp = null;
							operandText = null;
							lastKey = "-";
							this.textBoxString.Text += "-";
							sign = "-";
						}
					}
					break;

				case Oper.Equal:
					// Equals does nothing right after an operator, a second equals, or a clear. In
					// each of these cases operandText would be null and Convert.ToDecimal would yield
					// 0.
					if (lastKey == "+" || lastKey == "=" || lastKey == "-" || afterEquals == "eq" || lastKey == "÷" || lastKey == "*") {
						break;
					}
					// The same folding as the operators is used, but the total goes to result
					// instead of runningTotal. For example, 10-6÷3= gives 10 - 2 = 8.
					if (mulDivOp != null) {
						if (mulDivOp == "*") {
							if (sign == "+") {
								result = runningTotal + Convert.ToDecimal(leftFactor) * Convert.ToDecimal(operandText);
							} else if (sign == "-") {
								result = runningTotal - Convert.ToDecimal(leftFactor) * Convert.ToDecimal(operandText);
							} else
								result = Convert.ToDecimal(leftFactor) * Convert.ToDecimal(operandText);
						} else if (mulDivOp == "÷") {
							if (sign == "+") {
								result = runningTotal + Convert.ToDecimal(leftFactor) / Convert.ToDecimal(operandText);
							} else if (sign == "-") {
								result = runningTotal - Convert.ToDecimal(leftFactor) / Convert.ToDecimal(operandText);
							} else
								result = Convert.ToDecimal(leftFactor) / Convert.ToDecimal(operandText);
						}
					} else {
						if (sign != null) {
							if (sign == "+")
								result = runningTotal + Convert.ToDecimal(operandText);
							else if (sign == "-") {
								result = runningTotal - Convert.ToDecimal(operandText);
							}
						} else if (sign == null) {
							result = Convert.ToDecimal(operandText);
						}
					}
					mulDivOp = null;
					operandText = null;
					lastKey = "=";
					// The display keeps the expression and appends the answer, so 2+3= shows
					// "2+3=5"; afterEquals then makes the next digit start a fresh display.
					this.textBoxString.Text += "=" + result;
					sign = null;
					afterEquals = "eq";
					fromResult = null;
					break;

				case Oper.Multiply:
					if (afterEquals == "eq") {
						lastKey = "*";
                        this.textBoxString.Text = this.result.ToString() + "*";
						// Chaining "*" from a previous answer clears sign, so the earlier total is
						// replaced by leftFactor rather than added to.
						runningTotal = result;
						leftFactor = result.ToString();
						sign = null;
						mulDivOp = "*";
						operandText = null;
						fromResult = "yes";
						afterEquals = null;
					} else {
						// Like "+", "*" is ignored directly after "-", which has no operand yet.
						if (lastKey == "+" || lastKey == "-" || lastKey == "=" || lastKey == "*")
							return;
						// A "*" directly after "÷" swaps the operator in the display and in
						// mulDivOp; leftFactor is unchanged.
						if (lastKey == "÷") {
							lastKey = "*";
							this.textBoxString.Text = this.textBoxString.Text.Remove(this.textBoxString.Text.Length - 1, 1) + "*";
							mulDivOp = "*";
						} else {
							// Consecutive products and quotients collapse left to right into
							// leftFactor. For example, 8÷2*3 gives leftFactor = 4 at the "*" and 12 at
							// "=".
							if (mulDivOp != null) {
								if (mulDivOp == "*")
									leftFactor = (Convert.ToDecimal(leftFactor) * Convert.ToDecimal(operandText)).ToString();
								else if (mulDivOp == "÷") {
									leftFactor = (Convert.ToDecimal(leftFactor) / Convert.ToDecimal(operandText)).ToString();
									mulDivOp = "*";
								}
							} else {
								// The first "*" of a term stores the operand as leftFactor while
								// runningTotal and sign stay pending. For example, 2+3* keeps 2
								// and sign "+" until the term ends.
								mulDivOp = "*";
								leftFactor = operandText;
							}
							operandText = null;
							lastKey = "*";
							this.textBoxString.Text += "*";
						}
					}
					break;

				case Oper.Divide:
					// Division from a previous answer works like "*" from one: result becomes
					// leftFactor and sign is cleared.
					if (afterEquals == "eq") {
						lastKey = "÷";
                        this.textBoxString.Text = this.result.ToString() + "÷";
						runningTotal = result;
						leftFactor = result.ToString();
						sign = null;
						mulDivOp = "÷";
						operandText = null;
						fromResult = "yes";
						afterEquals = null;
					} else {
						if (lastKey == "+" || lastKey == "-" || lastKey == "=" || lastKey == "÷")
							return;
						if (lastKey == "*") {
							lastKey = "÷";
							this.textBoxString.Text = this.textBoxString.Text.Remove(this.textBoxString.Text.Length - 1, 1) + "÷";
							mulDivOp = "÷";
						} else {
							// Collapses the term so far into leftFactor before setting "÷". For
							// example, 6*4÷ gives leftFactor 24.
							if (mulDivOp != null) {
								if (mulDivOp == "*")
									leftFactor = (Convert.ToDecimal(leftFactor) * Convert.ToDecimal(operandText)).ToString();
								else
									leftFactor = (Convert.ToDecimal(leftFactor) / Convert.ToDecimal(operandText)).ToString();
								mulDivOp = "÷";
							} else {
								mulDivOp = "÷";
								leftFactor = operandText;
							}
							operandText = null;
							lastKey = "÷";
							this.textBoxString.Text += "÷";
						}
					}
					break;
			}
		}
		#endregion

		private void buttonExchange_Click(object sender, System.EventArgs e) {
			// A width above 300 means the panel is open, so the form shrinks by 210 to hide it.
			// Otherwise the list is refilled from ExchangeField with code, name and rate, and the
			// form widens by 210 to show the list at x 238.
			if (this.Width > 300) {
				this.Width -= 210;
			} else {
				listViewExchange.Items.Clear();
				buttonExchange.Text = AppDefines.exchangeDay + " " + LanguageUtil.更新;
				ListViewItem lvi;
				foreach (ExchangeField ef in ExchangeField.GetExchangeField) {
					lvi = new ListViewItem(ef.Flag);
					lvi.SubItems.Add(ef.Name);
					lvi.SubItems.Add(ef.Rate);
					listViewExchange.Items.Add(lvi);
				}
				this.Width += 210;
			}
		}

		private void OnExchangeMoney(object sender, System.EventArgs e) {
			// Both conversion buttons are enabled only while a row is selected; with no selection,
			// the rate already stored in Tag is left as it was.
			bool noneSelected = this.listViewExchange.SelectedItems.Count == 0;
			this.buttonExchangeOut.Enabled = !noneSelected;
			this.buttonExchangeIn.Enabled = !noneSelected;
			if (noneSelected) return;
			// The rate column's text is parsed with the current culture and cached in Tag for the
			// conversion buttons.
			this.listViewExchange.Tag = decimal.Parse(this.listViewExchange.SelectedItems[0].SubItems[2].Text);
		}

		private void buttonExchangeOut_Click(object sender, System.EventArgs e) {
			// A pending calculation is finished first, so the amount shown is the one converted.
			operate(Oper.Equal);
			// Converts with the rate taken per 100 units: 650 at a rate of 650 gives 100, rounded
			// to the configured money decimal places. If equals was ignored, the earlier result is
			// converted.
			result = decimal.Round(result * 100 / (decimal)listViewExchange.Tag, Program.AppConfig.Money.DecimalPlaces);
			this.textBoxString.Text = this.result.ToString();

			if (this.Owner is EntryForm)
				((EntryForm) this.Owner).Value = this.result;
		}

		private void buttonIn_Click(object sender, System.EventArgs e) {
			operate(Oper.Equal);
			// The reverse conversion multiplies by the rate per 100, so 100 at a rate of 650 gives
			// 650.
			result = decimal.Round(result * (decimal)listViewExchange.Tag / 100, Program.AppConfig.Money.DecimalPlaces);
			this.textBoxString.Text = this.result.ToString();

			if (this.Owner is EntryForm)
				((EntryForm) this.Owner).Value = this.result;
		}

		#region 窗体代码
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit dispose, before the base form
			// disposes itself.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent() {
			this.num1 = new System.Windows.Forms.Button();
			this.num2 = new System.Windows.Forms.Button();
			this.num3 = new System.Windows.Forms.Button();
			this.add = new System.Windows.Forms.Button();
			this.sub = new System.Windows.Forms.Button();
			this.equ = new System.Windows.Forms.Button();
			this.num4 = new System.Windows.Forms.Button();
			this.num5 = new System.Windows.Forms.Button();
			this.num6 = new System.Windows.Forms.Button();
			this.num7 = new System.Windows.Forms.Button();
			this.num8 = new System.Windows.Forms.Button();
			this.num9 = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.mul = new System.Windows.Forms.Button();
			this.div = new System.Windows.Forms.Button();
			this.num0 = new System.Windows.Forms.Button();
			this.dot = new System.Windows.Forms.Button();
			this.textBoxString = new System.Windows.Forms.Label();
			this.buttonExchange = new System.Windows.Forms.Button();
			this.listViewExchange = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.buttonExchangeOut = new System.Windows.Forms.Button();
			this.buttonExchangeIn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// num1
			// 
			this.num1.ForeColor = System.Drawing.Color.Black;
			this.num1.Location = new System.Drawing.Point(6, 37);
			this.num1.Name = "num1";
			this.num1.Size = new System.Drawing.Size(52, 21);
			this.num1.TabIndex = 1;
			this.num1.Text = "1";
			this.num1.UseVisualStyleBackColor = true;
			this.num1.Click += new System.EventHandler(this.num1_Click);
			// 
			// num2
			// 
			this.num2.Location = new System.Drawing.Point(64, 37);
			this.num2.Name = "num2";
			this.num2.Size = new System.Drawing.Size(52, 21);
			this.num2.TabIndex = 2;
			this.num2.Text = "2";
			this.num2.UseVisualStyleBackColor = true;
			this.num2.Click += new System.EventHandler(this.num2_Click);
			// 
			// num3
			// 
			this.num3.Location = new System.Drawing.Point(122, 37);
			this.num3.Name = "num3";
			this.num3.Size = new System.Drawing.Size(52, 21);
			this.num3.TabIndex = 3;
			this.num3.Text = "3";
			this.num3.UseVisualStyleBackColor = true;
			this.num3.Click += new System.EventHandler(this.num3_Click);
			// 
			// add
			// 
			this.add.Location = new System.Drawing.Point(180, 122);
			this.add.Name = "add";
			this.add.Size = new System.Drawing.Size(52, 21);
			this.add.TabIndex = 4;
			this.add.Text = "+";
			this.add.UseVisualStyleBackColor = true;
			this.add.Click += new System.EventHandler(this.add_Click);
			// 
			// sub
			// 
			this.sub.Location = new System.Drawing.Point(180, 94);
			this.sub.Name = "sub";
			this.sub.Size = new System.Drawing.Size(52, 21);
			this.sub.TabIndex = 5;
			this.sub.Text = "-";
			this.sub.UseVisualStyleBackColor = true;
			this.sub.Click += new System.EventHandler(this.sub_Click);
			// 
			// equ
			// 
			this.equ.Location = new System.Drawing.Point(122, 122);
			this.equ.Name = "equ";
			this.equ.Size = new System.Drawing.Size(52, 21);
			this.equ.TabIndex = 6;
			this.equ.Text = "=";
			this.equ.UseVisualStyleBackColor = true;
			this.equ.Click += new System.EventHandler(this.equ_Click);
			// 
			// num4
			// 
			this.num4.Location = new System.Drawing.Point(6, 64);
			this.num4.Name = "num4";
			this.num4.Size = new System.Drawing.Size(52, 21);
			this.num4.TabIndex = 7;
			this.num4.Text = "4";
			this.num4.UseVisualStyleBackColor = true;
			this.num4.Click += new System.EventHandler(this.num4_Click);
			// 
			// num5
			// 
			this.num5.Location = new System.Drawing.Point(64, 64);
			this.num5.Name = "num5";
			this.num5.Size = new System.Drawing.Size(52, 21);
			this.num5.TabIndex = 8;
			this.num5.Text = "5";
			this.num5.UseVisualStyleBackColor = true;
			this.num5.Click += new System.EventHandler(this.num5_Click);
			// 
			// num6
			// 
			this.num6.Location = new System.Drawing.Point(122, 64);
			this.num6.Name = "num6";
			this.num6.Size = new System.Drawing.Size(52, 21);
			this.num6.TabIndex = 9;
			this.num6.Text = "6";
			this.num6.UseVisualStyleBackColor = true;
			this.num6.Click += new System.EventHandler(this.num6_Click);
			// 
			// num7
			// 
			this.num7.Location = new System.Drawing.Point(6, 94);
			this.num7.Name = "num7";
			this.num7.Size = new System.Drawing.Size(52, 21);
			this.num7.TabIndex = 10;
			this.num7.Text = "7";
			this.num7.UseVisualStyleBackColor = true;
			this.num7.Click += new System.EventHandler(this.num7_Click);
			// 
			// num8
			// 
			this.num8.Location = new System.Drawing.Point(64, 94);
			this.num8.Name = "num8";
			this.num8.Size = new System.Drawing.Size(52, 21);
			this.num8.TabIndex = 11;
			this.num8.Text = "8";
			this.num8.UseVisualStyleBackColor = true;
			this.num8.Click += new System.EventHandler(this.num8_Click);
			// 
			// num9
			// 
			this.num9.Location = new System.Drawing.Point(122, 94);
			this.num9.Name = "num9";
			this.num9.Size = new System.Drawing.Size(52, 21);
			this.num9.TabIndex = 12;
			this.num9.Text = "9";
			this.num9.UseVisualStyleBackColor = true;
			this.num9.Click += new System.EventHandler(this.num9_Click);
			// 
			// Cancel
			// 
			this.Cancel.Location = new System.Drawing.Point(182, 9);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(50, 21);
			this.Cancel.TabIndex = 13;
			this.Cancel.Text = "清除";
			this.Cancel.UseVisualStyleBackColor = true;
			this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// mul
			// 
			this.mul.Location = new System.Drawing.Point(180, 64);
			this.mul.Name = "mul";
			this.mul.Size = new System.Drawing.Size(52, 21);
			this.mul.TabIndex = 15;
			this.mul.Text = "*";
			this.mul.UseVisualStyleBackColor = true;
			this.mul.Click += new System.EventHandler(this.mul_Click);
			// 
			// div
			// 
			this.div.Location = new System.Drawing.Point(180, 37);
			this.div.Name = "div";
			this.div.Size = new System.Drawing.Size(52, 21);
			this.div.TabIndex = 17;
			this.div.Text = "÷\r\n";
			this.div.UseVisualStyleBackColor = true;
			this.div.Click += new System.EventHandler(this.div_Click);
			// 
			// num0
			// 
			this.num0.Location = new System.Drawing.Point(6, 122);
			this.num0.Name = "num0";
			this.num0.Size = new System.Drawing.Size(52, 21);
			this.num0.TabIndex = 19;
			this.num0.Text = "0";
			this.num0.UseVisualStyleBackColor = true;
			this.num0.Click += new System.EventHandler(this.num0_Click);
			// 
			// dot
			// 
			this.dot.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.dot.Location = new System.Drawing.Point(64, 122);
			this.dot.Name = "dot";
			this.dot.Size = new System.Drawing.Size(52, 21);
			this.dot.TabIndex = 20;
			this.dot.Text = ".";
			this.dot.UseVisualStyleBackColor = true;
			this.dot.Click += new System.EventHandler(this.dot_Click);
			// 
			// textBoxString
			// 
			this.textBoxString.BackColor = System.Drawing.Color.White;
			this.textBoxString.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBoxString.Location = new System.Drawing.Point(6, 7);
			this.textBoxString.Name = "textBoxString";
			this.textBoxString.Size = new System.Drawing.Size(168, 23);
			this.textBoxString.TabIndex = 21;
			this.textBoxString.Text = "0.";
			this.textBoxString.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// buttonExchange
			// 
			this.buttonExchange.Location = new System.Drawing.Point(6, 149);
			this.buttonExchange.Name = "buttonExchange";
			this.buttonExchange.Size = new System.Drawing.Size(226, 23);
			this.buttonExchange.TabIndex = 22;
			this.buttonExchange.Text = "人民币汇率";
			this.buttonExchange.UseVisualStyleBackColor = true;
			this.buttonExchange.Click += new System.EventHandler(this.buttonExchange_Click);
			// 
			// listViewExchange
			// 
			this.listViewExchange.BackColor = System.Drawing.SystemColors.Control;
			this.listViewExchange.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listViewExchange.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2,
			this.columnHeader3});
			this.listViewExchange.Cursor = System.Windows.Forms.Cursors.Hand;
			this.listViewExchange.FullRowSelect = true;
			this.listViewExchange.GridLines = true;
			this.listViewExchange.HideSelection = false;
			this.listViewExchange.Location = new System.Drawing.Point(238, 9);
			this.listViewExchange.MultiSelect = false;
			this.listViewExchange.Name = "listViewExchange";
			this.listViewExchange.Size = new System.Drawing.Size(199, 134);
			this.listViewExchange.TabIndex = 23;
			this.listViewExchange.UseCompatibleStateImageBehavior = false;
			this.listViewExchange.View = System.Windows.Forms.View.Details;
			this.listViewExchange.SelectedIndexChanged += new System.EventHandler(this.OnExchangeMoney);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "代码";
			this.columnHeader1.Width = 38;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "货币";
			this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader2.Width = 83;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "汇率";
			this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// buttonExchangeOut
			// 
			this.buttonExchangeOut.Enabled = false;
			this.buttonExchangeOut.Location = new System.Drawing.Point(238, 149);
			this.buttonExchangeOut.Name = "buttonExchangeOut";
			this.buttonExchangeOut.Size = new System.Drawing.Size(78, 23);
			this.buttonExchangeOut.TabIndex = 24;
			this.buttonExchangeOut.Text = "兑外汇";
			this.buttonExchangeOut.UseVisualStyleBackColor = true;
			this.buttonExchangeOut.Click += new System.EventHandler(this.buttonExchangeOut_Click);
			// 
			// buttonExchangeIn
			// 
			this.buttonExchangeIn.Enabled = false;
			this.buttonExchangeIn.Location = new System.Drawing.Point(359, 149);
			this.buttonExchangeIn.Name = "buttonExchangeIn";
			this.buttonExchangeIn.Size = new System.Drawing.Size(78, 23);
			this.buttonExchangeIn.TabIndex = 25;
			this.buttonExchangeIn.Text = "兑本币";
			this.buttonExchangeIn.UseVisualStyleBackColor = true;
			this.buttonExchangeIn.Click += new System.EventHandler(this.buttonIn_Click);
			// 
			// CalcForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(238, 181);
			this.Controls.Add(this.buttonExchangeIn);
			this.Controls.Add(this.buttonExchangeOut);
			this.Controls.Add(this.listViewExchange);
			this.Controls.Add(this.buttonExchange);
			this.Controls.Add(this.textBoxString);
			this.Controls.Add(this.num1);
			this.Controls.Add(this.num2);
			this.Controls.Add(this.dot);
			this.Controls.Add(this.num6);
			this.Controls.Add(this.num7);
			this.Controls.Add(this.num0);
			this.Controls.Add(this.num5);
			this.Controls.Add(this.num3);
			this.Controls.Add(this.num8);
			this.Controls.Add(this.div);
			this.Controls.Add(this.num4);
			this.Controls.Add(this.add);
			this.Controls.Add(this.num9);
			this.Controls.Add(this.mul);
			this.Controls.Add(this.equ);
			this.Controls.Add(this.sub);
			this.Controls.Add(this.Cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "CalcForm";
			this.ShowInTaskbar = false;
			this.Text = "计算器";
			this.Load += new System.EventHandler(this.CalcForm_Load);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
