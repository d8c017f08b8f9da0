<Form>
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="Branch2" />
  <DropDownEdit Name="sendType" DataField="sendType" />
  <XWSelectorEdit Name="sPtype" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <DateEdit Name="startdate2" />
  <DateEdit Name="enddate2" />
  <DateEdit Name="startdate3" />
  <DateEdit Name="enddate3" />
  <Button Name="__button1" Text="ShowData" />
  <XWGrid Name="grid">
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn3" />
  </XWGrid>
  <RadioButtonList Name="getQtyType" />
  <Button Name="__button2" Text="SetQtyType" />
  <Button Name="__button3" Text="ClearGrid" />
  <Button Name="__button4" Text="SaveTempBill" />
  <Button Name="__button5" Text="CreatOrder" />
  <Button Name="__button6" Text="CloseForm" />
</Form>
