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
  <Button Name="__button1" Text="doGridPagerRefresh" />
  <Button Name="btnGeneral" Text="doGeneral" />
  <Button Name="__button2" Text="Same checks as doRowDouble" />
  <Button Name="__button3" Text="doGridRefresh" />
  <Button Name="btnChange" Text="Toggles the tree between projects and accounts and reloads it" />
</Form>
