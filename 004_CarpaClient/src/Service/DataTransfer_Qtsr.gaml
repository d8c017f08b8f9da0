<Form />
