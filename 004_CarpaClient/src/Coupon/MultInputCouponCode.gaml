<Form>
  <TextEdit Name="Prefix" />
  <TextEdit Name="Postfix" />
  <TextEdit Name="StartCode" />
  <NumberEdit Name="Count" />
  <FileUpload Name="CouponCodeFile" />
  <Button Name="BtLoad" Text="加载文件" />
  <Button Name="BtHelp" Text="ShowHelp" />
  <MemoEdit Name="MultText" />
  <RadioButtonList Name="RadioSelect" />
  <Button Name="DoConfirm" Text="确认按钮的相应方法" />
</Form>
