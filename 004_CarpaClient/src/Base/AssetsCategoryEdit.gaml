<Form>
  <HiddenField Name="Id" />
  <HiddenField Name="type" DataField="type" />
  <HiddenField Name="hddepreciationmean" />
  <XWSelectorEdit Name="Stype" />
  <TextEdit Name="usercode" DataField="usercode" />
  <TextEdit Name="fullname" DataField="fullname" />
  <XWSelectorEdit Name="UnitsId" />
  <DropDownEdit Name="DepreciationMean" />
  <NumberEdit Name="remainsrate" />
  <NumberEdit Name="duryear" />
  <XWSelectorEdit Name="AssertATypeId" />
  <XWSelectorEdit Name="DepATypeId" />
  <XWSelectorEdit Name="ExpenseATypeId" />
  <MemoEdit Name="Comment" />
  <Button Name="btnOk" Text="doOk" />
</Form>
