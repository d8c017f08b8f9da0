<Form>
  <HiddenField Name="showsumInfo" />
  <HPanel Name="HPanel" />
  <TextLabel Name="startdate" DataField="startdate" />
  <TextLabel Name="enddate" DataField="enddate" />
  <TextLabel Name="kfullname" DataField="kfullname" />
  <TextLabel Name="selectPtype" />
  <TextLabel Name="efullname" DataField="efullname" />
  <XWGrid Name="grid">
    <Column DataField="typeid" />
  </XWGrid>
  <Button Name="__button1" Text="Reopens the input dialog with notre=1 and applies the new conditions when the user" />
  <Button Name="__button2" Text="doFilter" />
  <Button Name="__button3" Text="doConfig" />
  <Button Name="__button4" Text="doShowDetail" />
</Form>
