<Form>
  <XWSelectorEdit Name="sPtype" />
  <DropDownEdit Name="ddlbartype" />
  <Button Name="__button1" Text="doStat" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="doselchange" />
  <Button Name="__button3" Text="doselall" />
  <Button Name="__button4" Text="doallclear" />
  <Button Name="__button5" Text="doSave" />
</Form>
