<Form>
  <HiddenField Name="Stypeid" />
  <XWSelectorEdit Name="branch" />
  <XWSelectorEdit Name="Cash" />
  <XWSelectorEdit Name="atype" />
  <TextEdit Name="YS" />
  <TextEdit Name="StoreCard" />
  <NumberEdit Name="Tax" />
  <MemoEdit Name="edComment" />
  <Button Name="btnOk" Text="doOk" />
  <HSpacer Name="hsp" />
</Form>
