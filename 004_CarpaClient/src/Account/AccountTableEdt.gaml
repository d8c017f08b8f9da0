<Form>
  <HiddenField Name="AcId" />
  <TextEdit Name="txt_Code" />
  <TextEdit Name="txt_Name" />
  <MemoEdit Name="txt_Description" />
  <DataGrid Name="Grid" />
  <TextEdit Name="txt_Etype" />
  <TextEdit Name="txt_Stype" />
  <DateEdit Name="txt_Date" />
  <Button Name="btn_OK" Text="doSave" />
</Form>
