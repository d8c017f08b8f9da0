<Form>
  <HiddenField Name="isInit" />
  <HiddenField Name="stype" DataField="stype" />
  <HiddenField Name="cid" />
  <DropDownEdit Name="ddlBank" />
  <TextLabel Name="txtAccount" />
  <XWGrid Name="grid" />
  <ReportAction Name="BalanceRegulateList" />
  <Button Name="btnFilter" Text="doFilter" />
  <Button Name="btnBussTransit" Text="doBankTransit" />
  <Button Name="btnBankTransit" Text="doBankTransit" />
</Form>
