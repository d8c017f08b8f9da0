<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="mKtype" />
  <XWSelectorEdit Name="sPtype" />
  <Button Name="__button1" Text="此注释代码必须保留" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="此注释代码必须保留" />
  <Button Name="__button3" Text="此注释代码必须保留" />
</Form>
