<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="cLable" />
  <XWGrid Name="grid" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button1" Text="doInput" />
  <Button Name="__button2" Text="doShowLine" />
  <Button Name="__button3" Text="doShowDetail" />
</Form>
