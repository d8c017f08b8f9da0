<Form>
  <HiddenField Name="hideteVipinfo" />
  <TextEdit Name="edtCardNo" />
  <TextEdit Name="edtHolderName" />
  <NumberEdit Name="edtConsume" />
  <NumberEdit Name="edtIntegralConsume" />
  <NumberEdit Name="edtIntegral" />
  <NumberEdit Name="edtNewIntegral" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
