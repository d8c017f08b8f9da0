<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="stype" />
  <XWGrid Name="grid">
    <Column DataField="costprice" />
    <Column DataField="costtotal" />
  </XWGrid>
  <Button Name="__button1" Text='Builds ntype = "1" and flag = "p" without passing them on' />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button2" Text="查看" />
  <Button Name="__button3" Text="doShowLine" />
</Form>
