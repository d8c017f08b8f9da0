<Form>
  <TextEdit Name="keyword" DataField="keyword" />
  <RadioButton Name="contensearch" Text="Keeps the checked radio button blue and turns the other one black" />
  <DropDownEdit Name="content" DataField="content" />
  <RadioButton Name="authorsearch" Text="Keeps the checked radio button blue and turns the other one black" />
  <DropDownEdit Name="author" DataField="author" />
  <DropDownEdit Name="date" DataField="date" />
  <DropDownEdit Name="item" />
  <DropDownEdit Name="sort" DataField="sort" />
  <RadioButton Name="asc" />
  <RadioButton Name="desc" />
  <NumberEdit Name="pageSize" />
  <Button Name="__button1" Text="Builds the search parameters from the form" />
  <Button Name="__button2" Text="Shortcut buttons" />
  <Button Name="__button3" Text="Shortcut buttons" />
  <Button Name="__button4" Text="Shortcut buttons" />
  <Button Name="__button5" Text="Shortcut buttons" />
  <Button Name="__button6" Text="Shortcut buttons" />
</Form>
