<Form>
  <Label Name="PromptLab" />
  <Label Name="TitleLab" />
  <TextEdit Name="ShowName" />
  <DropDownEdit Name="DataType" />
  <DropDownEdit Name="NumberType" />
  <NumberEdit Name="EdLenght" />
  <NumberEdit Name="EdDigit" />
  <GraspMemoEdit Name="UserFormual" />
  <GraspButton Name="BtnConfirm" Text="DoConfirmClick" />
</Form>
