<Form>
  <DropDownEdit Name="Filter" />
  <Button Name="__button1" Text="显示数据" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="CheckAccount" />
  <Button Name="__button3" Text="ShowDetail" />
</Form>
