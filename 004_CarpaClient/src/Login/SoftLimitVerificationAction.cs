/*
 * Runs a verification dialog. On start it fetches the machine ID from the service and shows it
 * read-only. ClickOK first requires the unit name, region and code fields to be filled. It then
 * asks the service for the expected code built from the trimmed unit name and region, and compares
 * it with the typed code after trimming and upper-casing. On a match it saves the details together
 * with dbName and sets CheckCorrect; otherwise it shows an error and clears CheckCorrect.
 */
using System;
using System.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Login.Proxy;
using Carpa.Collections;
using CarpaClient.Common;

namespace CarpaClient.Login
{
	public class SoftLimitVerificationAction : PageAction<SoftLimitVerificationForm, SoftLimitVerificationServiceProxy>
	{
		public string DepartmentName
		{
			get;
			set;
		}

		public string Region
		{
			get;
			set;
		}

		public string MachineID
		{
			get;
			set;
		}

		public string VerifyCode
		{
			get;
			set;
		}

		/// <summary>
		/// ClickOK sets this to true only after a matching code has been saved.
		/// </summary>
		public bool CheckCorrect
		{
			get;
			set;
		}

		/// <summary>
		/// Passed to the service when the verification details are saved, so it should be set
		/// before OK is clicked.
		/// </summary>
		public string dbName
		{
			get;
			set;
		}

		/// <summary>
		/// The machine ID is loaded and shown before Cancel is wired. Only the Cancel button is
		/// wired here.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			ShowMachineID();
			Form.btnCancel.Click += new EventHandler(ClickCancel);
		}

		public void ClickOK(object sender, EventArgs e)
		{
			// These emptiness checks use the untrimmed text, so text made only of spaces passes
			// them; the value is trimmed further down.
			if (Form.DepartmentName.Text.Equals(string.Empty))
			{
				CarpaClient.GraspMessageBox.Show("请输入单位名称！");
				return;
			}
			if (Form.Region.Text.Equals(string.Empty))
			{
				CarpaClient.GraspMessageBox.Show("请输入地区！");
				return;
			}
			if (Form.VerfifyCode.Text.Equals(string.Empty))
			{
				CarpaClient.GraspMessageBox.Show("请输入验证码！");
				return;
			}
			DepartmentName = Form.DepartmentName.Text.Trim();
			Region = Form.Region.Text.Trim();
			GenerateVerifyCode();
			// Only the typed code is normalised: for example, "ab12 " becomes "AB12". The server's
			// code is compared exactly as returned.
			if (Form.VerfifyCode.Text.Trim().ToUpper().Equals(VerifyCode))
			{
				SaveVerificationInfo(DepartmentName, Region, VerifyCode);
				CheckCorrect = true;
			}
			else
			{
				CarpaClient.GraspMessageBox.Show("验证码不正确，请重新输入！");
				CheckCorrect = false;
			}
		}

		private void ClickCancel(object sender, EventArgs e)
		{
			this.Form.Close();
		}

		/// <summary>
		/// The parameter departmentId receives DepartmentName, the unit name, and not an ID.
		/// </summary>
		private void SaveVerificationInfo(string departmentId, string region, string verifyCode)
		{
			Service.SaveVerificationInfo(departmentId, region, verifyCode, dbName);
		}

		private void GenerateVerifyCode()
		{
			VerifyCode = Service.GenerateVerifyCode(DepartmentName, Region);
		}

		private void ShowMachineID()
		{
			var machineID = GetMachineID();
			Form.MachineID.Text = machineID;
			Form.MachineID.IsReadOnly = true;
			MachineID = machineID;
		}

		private string GetMachineID()
		{
			var machineID = Service.GetMachineID();
			return machineID;
		}

		public SoftLimitVerificationAction(SoftLimitVerificationForm form)
			: base(form)
		{
		}

		public SoftLimitVerificationAction()
		{
		}

		protected override SoftLimitVerificationForm CreateForm()
		{
			return GamlReader.LoadForm<SoftLimitVerificationForm>("Login/SoftLimitVerification.gaml");
		}
	}
}
