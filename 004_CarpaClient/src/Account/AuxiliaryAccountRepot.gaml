<Form>
  <Label Name="Title" />
  <Label Name="lbStype" />
  <Label Name="accountname" />
  <Label Name="aacategoryname" />
  <Label Name="aacategorypro" />
  <Label Name="lblStartDate" />
  <Label Name="lblEndDate" />
  <Label Name="lbCname" />
  <XWGrid Name="tree" />
  <XWGrid Name="grid" />
  <ReportAction Name="printGrid" />
  <Button Name="btnDetail" Text="明细账" />
  <Button Name="btnChange" Text="Switches between grouping by account" />
  <Button Name="__button1" Text="doGridPagerRefresh" />
  <Button Name="__button2" Text="doGridRefresh" />
</Form>
