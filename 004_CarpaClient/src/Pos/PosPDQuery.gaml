<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="sEtype" />
  <DropDownEdit Name="billState" />
  <Button Name="__button1" Text="The order of the checks matters" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="Detail" />
  <Button Name="__button3" Text="Rows with checkcode 0 are skipped without any message" />
  <Button Name="__button4" Text="Sends every loaded row" />
</Form>
