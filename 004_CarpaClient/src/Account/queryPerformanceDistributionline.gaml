<Form>
  <HiddenField Name="userCode" DataField="userCode" />
  <HiddenField Name="fullName" DataField="fullName" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="stype" DataField="stype" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doFilter" />
  <Button Name="__button2" Text="doShowDetail" />
</Form>
