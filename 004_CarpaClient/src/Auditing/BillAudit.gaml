<Form>
  <HiddenField Name="billInfo" />
  <HiddenField Name="stypeFullName" />
  <TextLabel Name="stype" />
  <Button Name="name1" Text="doChangeCategory" />
  <Button Name="name2" Text="doChangeCategory" />
  <Button Name="name3" Text="doChangeCategory" />
  <Button Name="name5" Text="doChangeCategory" />
  <Button Name="name6" Text="doChangeCategory" />
  <Button Name="name8" Text="doChangeCategory" />
  <Button Name="name9" Text="doChangeCategory" />
  <Button Name="name10" Text="doChangeCategory" />
  <Label Name="categoryName" />
  <CheckBox Name="cbx_All" Text="表格全选方法" />
  <XWGrid Name="grid">
    <TextColumn Name="__卍grid卍textColumn1" />
    <TextColumn Name="__卍grid卍textColumn2" />
  </XWGrid>
  <Button Name="__button1" Text="doViewProcess" />
  <Button Name="btnStype" Text="doQuery" />
  <Button Name="__button2" Text="doModifyProcess" />
  <Button Name="btnStypeCopy" Text="复制分支机构的审核流程" />
  <Button Name="btnStart" Text="开启流程" />
  <Button Name="btnStop" Text="停用流程" />
</Form>
