<Form>
  <HPanel Name="firstPanel" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="Stype" />
  <TextEdit Name="year" />
  <DropDownEdit Name="edGroup" />
  <DropDownEdit Name="dropFrom" />
  <HPanel Name="secondPanel" />
  <XWGrid Name="grid" />
  <Button Name="Adjust" Text="重整凭证字断号" />
  <Button Name="Confirm" Text="检查是否断号" />
</Form>
