<Form>
  <HPanel Name="BranchGroup" />
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <XWSelectorEdit Name="sBtype" />
  <Button Name="__button1" Text="doStat" />
  <XWGrid Name="grid" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnMx" Text="Opens the detail screen for the selected customer" />
  <Button Name="btnLine" Text="doShowLine" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
  <RadioButtonList Name="BranchType" DataField="BranchType" />
</Form>
