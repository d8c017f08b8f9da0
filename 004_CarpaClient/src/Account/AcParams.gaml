<Form>
  <HiddenField Name="FundAccountIsRedSave1" />
  <PageControl Name="tab" />
  <CheckBox Name="FinanceIsRed" Text="doFinanceIsRedChange" />
  <DropDownEdit Name="ddlFinanceIsRedSaveType" />
  <CheckBox Name="tejournal" Text="ChangeTeJournal" />
  <CheckBox Name="tevouchertojournal" Text="Turning on voucher-to-journal needs the cashier system linked to the general ledger" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
