<Form>
  <NumberEdit Name="priority" />
  <DropDownEdit Name="item1" />
  <TextEdit Name="charItem1" />
  <NumberEdit Name="lenItem1" />
  <DropDownEdit Name="item2" />
  <TextEdit Name="charItem2" />
  <NumberEdit Name="lenItem2" />
  <DropDownEdit Name="item3" />
  <TextEdit Name="charItem3" />
  <NumberEdit Name="lenItem3" />
  <DropDownEdit Name="item4" />
  <TextEdit Name="charItem4" />
  <NumberEdit Name="lenItem4" />
  <DropDownEdit Name="item5" />
  <TextEdit Name="charItem5" />
  <NumberEdit Name="lenItem5" />
  <DropDownEdit Name="item6" />
  <TextEdit Name="charItem6" />
  <NumberEdit Name="lenItem6" />
  <Button Name="btnClear" Text="FormClear" />
  <Button Name="btnSave" Text="SavePlan" />
  <CloseButton Name="btnClose" />
</Form>
