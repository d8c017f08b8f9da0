<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="sBtype" />
  <DropDownEdit Name="Filter" />
  <DropDownEdit Name="Opid2" DataField="Opid2" />
  <DropDownEdit Name="Opid3" DataField="Opid3" />
  <Button Name="__button1" Text="ShowData" />
  <XWGrid Name="QuerybuyGrid" />
  <Button Name="__button2" Text="ShowList" />
  <Button Name="__button3" Text="ShowDetail" />
  <Button Name="__button4" Text="ShowGoodsInDetail" />
</Form>
