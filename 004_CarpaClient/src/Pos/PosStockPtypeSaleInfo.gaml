<Form xmlns:cc="CarpaClient.Controls">
  <TextLabel Name="startdate" DataField="startdate" />
  <TextLabel Name="enddate" DataField="enddate" />
  <TextLabel Name="stypename" />
  <TextLabel Name="ktypename" />
  <TextLabel Name="postypename" />
  <TextLabel Name="ptypename" />
  <TextLabel Name="ptypecategoryfullname" DataField="ptypecategoryfullname" />
  <TextLabel Name="btypename" />
  <TextLabel Name="etypename" />
  <cc:RFGrid Name="grid" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doInput" />
</Form>
