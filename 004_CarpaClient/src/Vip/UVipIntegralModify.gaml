<Form>
  <HiddenField Name="hideteVipinfo" />
  <TextEdit Name="edtCardNo" />
  <TextEdit Name="edtHolderName" />
  <NumberEdit Name="edtConsume" />
  <NumberEdit Name="edtIntegralConsume" />
  <NumberEdit Name="edtIntegral" />
  <NumberEdit Name="edtNewIntegral" DataField="edtNewIntegral" />
  <Button Name="btnOk" Text="积分调整确认" />
</Form>
