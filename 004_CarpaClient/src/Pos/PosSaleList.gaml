<Form>
  <DateEdit Name="startDate" />
  <TextEdit Name="startTime" />
  <DateEdit Name="endDate" />
  <TextEdit Name="endTime" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <TextEdit Name="billCode" />
  <DropDownEdit Name="operateType" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="sCtype" />
  <XWSelectorEdit Name="sWtype" />
  <DropDownEdit Name="billState" />
  <XWSelectorEdit Name="sEtypeCash" />
  <XWSelectorEdit Name="sEtypeSale" />
  <Button Name="btnSearch" Text="doConfirm" />
  <XWGrid Name="grid" />
</Form>
