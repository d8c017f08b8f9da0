<Form>
  <HiddenField Name="ID" />
  <TextEdit Name="InterFaceCode" />
  <TextEdit Name="InterFaceName" />
  <DropDownEdit Name="ScaleType" />
  <DropDownEdit Name="EntryCodeFormat" />
  <DropDownEdit Name="SendPrice" />
  <NumberEdit Name="QtyDigitLength" />
  <NumberEdit Name="MoneyDigitLength" />
  <DropDownEdit Name="SendCode" />
  <DropDownEdit Name="SendName" />
  <TextEdit Name="Comment" />
  <Button Name="Export" Text="doExport" />
  <Button Name="Save" Text="doSave" />
  <Button Name="Cancel" Text="doCancel" />
</Form>
