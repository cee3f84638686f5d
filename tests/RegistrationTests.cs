/*
 * Checks the Registration class built with the same arguments MainForm uses: stored credentials, a
 * wrong key entered through the RegCheck dialog, expiry warnings, and the registry name made by
 * Expiration.MakeName. Each test builds its own instance through MakeAsMainFormDoes, so the key is
 * set before any check runs.
 */
using System;
using System.Windows.Forms;
using Dalnerix.RegistrationForm;
using Microsoft.Win32;
using Xunit;

public class RegistrationTests
{
	/// <summary>The registration as MainForm makes it, with its placeholder key.</summary>
	static Registration MakeAsMainFormDoes()
	{
		Registration registration = new Registration("TimeTraveler", "T", "", 11, new DateTime(2015, 1, 1), 60);
		registration.SetKey("REGISTRATION_KEY_PLACEHOLDER");
		return registration;
	}

	[Fact]
	public void StoredNameAndCodeDoNotRegisterAndNoCodeIsValid()
	{
		Registration first = MakeAsMainFormDoes();
		// The name and code are written under the registry node before a second instance is made,
		// so that instance reads them. They still must not register it.
		RegistryKey node = Registry.CurrentUser.CreateSubKey(@"Software\" + first.RegistryNode);
		node.SetValue("UserName", "Jane Roe");
		node.SetValue("RegistrationCode", "T0123456789A");
		Registration registration = MakeAsMainFormDoes();
		Assert.False(registration.IsRegistered());
		Assert.False(registration.IsValid("Jane Roe", "T0123456789A"));
		// ComputeCode gives twelve characters for this name, the same length as the stored code
		// that IsValid rejects.
		Assert.Equal(12, registration.ComputeCode("Jane Roe").Length);
	}

	[Fact]
	public void RegisterNowWithAWrongCodeSaysSoAndLeavesTheCopyUnregistered()
	{
		Ui.Run(() =>
		{
			Registration registration = MakeAsMainFormDoes();
			Ui.Answer = form =>
			{
				if (form.GetType().Name != "RegCheck")
					return null;
				Ui.Field<TextBox>(form, "UserNameTxt").Text = "Jane Roe";
				Ui.Field<TextBox>(form, "RegKeyTxt").Text = "T0123456789A";
				form.BeginInvoke((Action)(() =>
				{
					Ui.Click(form, "RegisterNowBtn");
					Ui.Click(form, "RegisterLaterBtn");
				}));
				return DialogResult.None;
			};
			registration.Register();
			Assert.Contains(Ui.Messages, m => m.StartsWith("TimeTraveler Registration Failed!"));
			Assert.False(registration.IsRegistered());
		});
	}

	[Fact]
	public void ExpiredCopyWarnsAndOffersTheRegisterDialog()
	{
		Ui.Run(() =>
		{
			Registration registration = MakeAsMainFormDoes();
			// CheckExpiration returns a negative span once the expiry date has passed. As the
			// messages show, it also raises the warning and the register offer itself.
			Assert.True(registration.CheckExpiration() < TimeSpan.Zero);
			Assert.Contains(Ui.Messages, m => m.Contains("has expired"));
			Assert.Contains(Ui.Messages, m => m.StartsWith("Register TimeTraveler"));
			Assert.Equal(new DateTime(2015, 1, 1), registration.GetExpirationDate());
		});
	}

	[Fact]
	public void MakeNameReversesEachPart()
	{
		// Each backslash-separated part is reversed and capitalised, the parts keep their order,
		// and Software is put in front: Dalnerix becomes Xirenlad.
		Assert.Equal(@"Software\Xirenlad\Relevartemit", Expiration.MakeName(@"Dalnerix\TimeTraveler"));
	}
}
