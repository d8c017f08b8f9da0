<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="stype" DataField="stype" />
  <TextLabel Name="cfullname" DataField="cfullname" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="New conditions from the input page" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button2" Text="The selected class's units as the flat list" />
  <Button Name="setCredit" Text="信用额度设置 of the selected unit" />
  <Button Name="__button3" Text="应收已收情况 of the selected unit" />
  <Button Name="__button4" Text="应付已付情况 of the selected unit" />
  <Button Name="__button5" Text="往来单位已收已付明细表 of the selected unit" />
  <Button Name="__button6" Text="doShowTips" />
</Form>
