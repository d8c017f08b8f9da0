<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="Branch" />
  <SelectorEdit Name="mKtype" />
  <DropDownEdit Name="ConfigOption" />
  <Button Name="dataBtn" Text="ShowData" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="ShowList" />
  <Button Name="__button2" Text="ShowDetail" />
  <Button Name="__button3" Text="DraftConfig" />
</Form>
