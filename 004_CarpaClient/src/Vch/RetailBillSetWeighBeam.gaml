<Form>
  <SpinEdit Name="RecogniseAmount" />
  <TextEdit Name="RecogniseCode" />
  <SpinEdit Name="CodingAmount" />
  <HPanel Name="StypePanel" />
  <SpinEdit Name="PriceAmount" />
  <SpinEdit Name="WeightAmount" />
  <SpinEdit Name="XiaoYanAmount" />
  <Button Name="Confirm" Text="doConfirm" />
</Form>
