<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="stype" DataField="stype" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="Reopens the condition dialog" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnLine" Text="doShowLine" />
  <Button Name="__button2" Text="doShowDetail" />
</Form>
