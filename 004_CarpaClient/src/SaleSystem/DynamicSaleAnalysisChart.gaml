<Form>
  <HPanel Name="hpanelBranch" />
  <RadioButton Name="osbNB" Text="点击自营或者加盟" />
  <RadioButton Name="osbJM" Text="点击自营或者加盟" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <XWSelectorEdit Name="sPtype" />
  <Button Name="__button1" Text="点击查询按钮" />
  <XWSelectorEdit Name="sOtype3" />
  <XWSelectorEdit Name="sOtype2" />
  <XWSelectorEdit Name="sOtype4" />
  <XWSelectorEdit Name="sOtype5" />
  <XWSelectorEdit Name="sOtype6" />
  <XWSelectorEdit Name="sOtype7" />
  <XWSelectorEdit Name="sOtype8" />
  <XWSelectorEdit Name="sOtype9" />
  <XWGrid Name="grid" />
  <XWPrevLayerButton Name="pbtn" />
  <XWNextLayerButton Name="nbtn" />
  <Button Name="__button2" Text="打开列表显示页" />
</Form>
